/*
 * Shows a pop-up red pack with two ways to open it and a mixed ad view placed from its anchored
 * height. Opening normally submits the pop reward at once. Opening with an ad submits three times
 * the pop reward under a separate mission id, but only from the ad callback. Both choices close
 * the panel first. Analytics tags record open, close and the multiplier chosen. The ad view is
 * hidden on close, on an offline-back event, or when the ad is clicked.
 */
using Ixberex;
using TaurusXAdSdk;
using TaurusXAdSdk.Api;
using TaurusXAdSdk.ScriptMapping;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class CreditRedPackPopPanel : AbstractPanel
    {
	[SerializeField] private Button m_BtnClose;
	[SerializeField] private Button m_BtnOpenNormal;
	[SerializeField] private Button m_BtnOpenAd;
	[SerializeField] private AdMixViewView m_AdView;

	protected override void OnUIInit()
	{
		base.OnUIInit();
		m_BtnClose.onClick.AddListener(OnClickClose);
		m_BtnOpenNormal.onClick.AddListener(OnClickOpenNormal);
		m_BtnOpenAd.onClick.AddListener(OnClickOpenAD);
		
		m_AdView.BindAdInterface("RedMixView");
	}

	protected override void OnPanelOpen(params object[] args)
	{
		base.OnPanelOpen(args);
		this.OpenDependPanel<EngineUI>(EngineUI.MaskPanel);
		RegisterEvent(CreditEventID.OnOfflineBack, OnOfflineBack);
		RegisterEvent(SDKEventID.OnMixViewViewClicked, OnClick);
		int bannerPos = (int) (m_AdView.GetComponent<RectTransform>().anchoredPosition.y * -1);
		m_AdView.ShowAd(0, bannerPos, TaurusXAdSdk.Api.AdPosition.Top);
		
		// Hidden for one scaled second after opening, so the reward buttons are seen before
		// closing is possible.
		m_BtnClose.gameObject.SetActive(false);
		Timer.S.Post2Scale((i) =>
		{
			m_BtnClose.gameObject.SetActive(true);
		}, 1);
		DataAnalysisMgr.S.CustomEvent("pop_redpack","open");
	}

	protected override void OnClose()
	{
		base.OnClose();
		HideMixAds();
		// Closes the mask this panel opened with OpenDependPanel.
		this.CloseDependPanel<EngineUI>(EngineUI.MaskPanel);
	}

	private void OnClickClose()
	{
		DataAnalysisMgr.S.CustomEvent("pop_redpack","close");
		CloseSelfPanel();
	}

	private void OnClickOpenNormal()
	{
		//submit
		CloseSelfPanel();
		var reward = GetCoinHelper.GetPopCoin();
		var missionId = GetCoinHelper.GetMissionID(RedPackMissionType.PopMissionNormal);
		CreditServerMgr.S.MissionSubmit(missionId, reward);
		// The "1" and "3" tags match the reward multiplier of each button.
		DataAnalysisMgr.S.CustomEvent("pop_redpack", "1");
	}

	private void OnClickOpenAD()
	{
		// submit
		CloseSelfPanel();
		CustomExtensions.PlayAd("RedPackPopPanel", ((click) =>
		{
			// Three times the normal pop reward, submitted under the PopMissionAD mission id
			// rather than the normal one.
			var reward = GetCoinHelper.GetPopCoin() * 3;
			var missionId = GetCoinHelper.GetMissionID(RedPackMissionType.PopMissionAD);
			CreditServerMgr.S.MissionSubmit(missionId, reward);
			
			DataAnalysisMgr.S.CustomEvent("pop_redpack","3");
		}), "Reward0", Define.AD_PLACEMENT_REWARD);
	}
	
	/// <summary>
	/// Clicking the mixed ad hides it while the panel stays open.
	/// </summary>
	private void OnClick(int key,params object[] param)
	{
		HideMixAds();
	}
	
	#region Event Callback
	
	private void OnOfflineBack(int key,params object[] args)
	{
		HideMixAds();
	}
	#endregion

	private void HideMixAds()
	{
		// Checked against null before hiding, since this runs from OnClose as well as from events.
		if(m_AdView != null)
		{
			m_AdView.HideAd();
		}
	}
    }
}

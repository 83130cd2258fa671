/*
 * Shows the end-of-level red pack with a looping pulse on its open button. On level 1 the ad hint
 * is hidden and the close button stays hidden. A guide hand also appears if the points balance is
 * zero. Past level 1 the close button appears after two scaled seconds. Closing shows an
 * interstitial ad if one is ready and finishes the level. Opening submits either an ad-gated level
 * reward or the fixed first bonus, and counts a daily level red pack.
 */
using DG.Tweening;
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class CreditRedPackPanel : AbstractPanel
    {
	[SerializeField] private Button m_BtnClose;
	[SerializeField] private Button m_BtnOpen;
	[SerializeField] private Text m_TxtName;
	[SerializeField] private Text m_TxtAd;
	[SerializeField] private GameObject m_GuideHand;

	private Sequence m_SeqOpen;
	protected override void OnUIInit()
	{
		base.OnUIInit();
		m_BtnClose.onClick.AddListener(OnClickClose);
		m_BtnOpen.onClick.AddListener(OnClickOpen);
	}

	/// <summary>
	/// Holds the pending close-button timer id. Values above zero are treated as live and cancelled
	/// before reuse.
	/// </summary>
	int buttonTimer = 0;

	protected override void OnPanelOpen(params object[] args)
	{
		base.OnPanelOpen(args);
		this.OpenDependPanel<EngineUI>(EngineUI.MaskPanel);
		m_TxtName.text = string.Format("{0}的红包", Application.productName);

		if (m_SeqOpen != null)
		{
			m_SeqOpen.Kill();
			m_SeqOpen = null;
		}
		
		// SetLoops(-1) repeats the 0.6 second grow-and-shrink pulse until OnClose kills it.
		m_SeqOpen = PlayAnim().SetLoops(-1);
		
		m_BtnClose.gameObject.SetActive(false);
		if (DataClassHandler<GameData>.data.GetCurLevel() != 1)
		{
			if (buttonTimer > 0)
			{
				Timer.S.Cancel(buttonTimer);
			}
			buttonTimer = Timer.S.Post2Scale((i) =>
			{
				m_BtnClose.gameObject.SetActive(true);
			}, 2);
		}
		else
		{
			m_TxtAd.gameObject.SetActive(false);
		}
		
		// The guide hand only appears for a first-time player: level 1 with the points string
		// parsing to zero.
		if (DataClassHandler<GameData>.data.GetCurLevel() == 1 &&
		    float.Parse(DataClassHandler<CreditLocalData>.data.strPt) == 0)
		{
			DataAnalysisMgr.S.CustomEvent("first_redpack_show");
			m_GuideHand.SetActive(true);
		}
		else
		{
			m_GuideHand.SetActive(false);
		}
	}

	protected override void OnClose()
	{
		base.OnClose();
		this.CloseDependPanel<EngineUI>(EngineUI.MaskPanel);
		if (m_SeqOpen != null)
		{
			m_SeqOpen.Kill();
			m_SeqOpen = null;
		}
	}

	private void OnClickClose()
	{
		CloseSelfPanel();
		if (AdsMgr.S.GetAdInterface("Inter0").isAdReady)
		{
			AdDisplayer.Builder().SetPlacementID(Define.AD_PLACEMENT_INTER)
				.Show("LevelInter");
		}

		// Sent after the optional interstitial call, so the level finishes whether or not an ad
		// was shown.
		EventSystem.S.Send(EventID.OnLevelFinish);
	}

	private void OnClickOpen()
	{
        CloseSelfPanel();
        
        // Stops the close button from reappearing on a panel that has already closed.
        if (buttonTimer > 0)
        {
        	Timer.S.Cancel(buttonTimer);
        }
       
		// Past level 1 the level red pack is opened with an ad, whatever the coins; the one-time
		// first bonus belongs to level 1, which shows no ad.
		if (DataClassHandler<GameData>.data.GetCurLevel() != 1)
		{
			if (AdsMgr.S.GetAdInterface("Reward0").isAdReady)
			{
				CustomExtensions.PlayAd("OpenRedPack", ((click) =>
				{
					var reward = GetCoinHelper.GetLevelCoin();
					var missionId = GetCoinHelper.GetMissionID(RedPackMissionType.LevelMission);
					CreditServerMgr.S.MissionSubmit(missionId, reward);
					DataClassHandler<GameData>.data.levelData.AddDailyLevelRed();
				}), "Reward0", Define.AD_PLACEMENT_REWARD);
			}
			else
			{
				FloatMessage.S.ShowMsg("广告未准备好!");
				// Without a ready ad, the player gets no reward but the level still finishes.
				EventSystem.S.Send(EventID.OnLevelFinish);
			}
		}
		else
		{
			var reward = 88000;
			var missionId = "first_bonus";
			CreditServerMgr.S.MissionSubmit(missionId, reward);
			DataAnalysisMgr.S.CustomEvent("first_redpack");
			DataClassHandler<GameData>.data.levelData.AddDailyLevelRed();
		}
	}

	private Sequence PlayAnim()
	{
		// Scales the button to 1.2 over 0.3 seconds and back to 1 over the next 0.3 seconds.
		return DOTween.Sequence()
			.Append(m_BtnOpen.transform.DOScale(1.2f, 0.3f))
			.Append(m_BtnOpen.transform.DOScale( 1f, 0.3f));
	}
    }
}

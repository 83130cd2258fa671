/*
 * Runs an egg-breaking draw that spends one of today's breaks. A click plays a rewarded ad, and
 * the ad callback swings the hammer, swaps the egg images and pops the star before submitting the
 * break reward to the credit server. While m_Drawing is set, closing and further draws are ignored
 * until a server event arrives. Both a timeout and a verified mission reset the egg. Only a
 * verified egg mission that arrives during a draw lowers the daily break count and refreshes the
 * label.
 */
using DG.Tweening;
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class CreditBreakEggPanel : AbstractPanel
    {
	[SerializeField] private Image m_EggBefore;
	[SerializeField] private Image m_EggAfter;
	[SerializeField] private Image m_ImgHammer;
	[SerializeField] private Image m_ImgStar;
	[SerializeField] private Button m_BtnClose;
	[SerializeField] private Button m_BtnDraw;
	[SerializeField] private Text m_TxtLeft;
	
	private int m_DrawReward;
	/// <summary>
	/// Set from the hammer swing until a server event calls ResetDraw; it blocks the close button,
	/// the back key and new draws.
	/// </summary>
	private bool m_Drawing;

	protected override void OnUIInit()
	{
		base.OnUIInit();
		m_BtnClose.onClick.AddListener(OnClickClose);
		m_BtnDraw.onClick.AddListener(OnClickDraw);
	}

	protected override void OnPanelOpen(params object[] args)
	{
		base.OnPanelOpen(args);
		this.OpenDependPanel<EngineUI>(EngineUI.MaskPanel);
		RegisterEvent(CreditEventID.OnCreditRequestTimeout, OnServerCallback);
		RegisterEvent(CreditEventID.OnCreditMissionVerified, OnServerCallback);
		ResetDraw();
		UpdateDrawInfo(0);
	}

	protected override void OnClose()
	{
		base.OnClose();
	}

	private void OnClickClose()
	{
		if (m_Drawing)
			return;
		
		CloseSelfPanel();
	}

	private void OnClickDraw()
	{
		// With no breaks left the button does nothing, so the count never goes below zero through
		// this panel.
		if (m_Drawing || DataClassHandler<CreditLocalData>.data.drawData.dailyBreakCount <= 0)
			return;

		ResetDraw();
		// The swing starts only when the ad flow calls DoDraw. ResetDraw first puts the hammer
		// back at -30 degrees so each swing travels the full 60 degrees to +30.
		CustomExtensions.PlayAd("DoDraw", DoDraw, "Reward0", Define.AD_PLACEMENT_REWARD);
	}

	private void DoDraw(bool click = false)
	{
		m_Drawing = true;
		m_ImgHammer.transform.DOLocalRotate(new Vector3(0, 0, 30), 0.3f).SetEase(Ease.InBack)
			.OnComplete(OnDrawOver);
	}

	private void OnDrawOver()
	{
		// Skips the reveal if a server event has already reset the panel while the hammer was
		// moving.
		if (m_Drawing)
		{
			m_EggAfter.enabled = true;
			m_EggBefore.enabled = false;

			m_ImgStar.transform.DOScale(Vector3.one, 0.2f).SetEase(Ease.OutBack).OnComplete(() =>
			{
				// The reward is only submitted after the star finishes scaling up, so the count
				// changes later in OnServerCallback, not here.
				CreditServerMgr.S.MissionSubmit(CreditDefine.MISSION_EGG, CreditDrawMgr.S.GetBreakReward());
			});
		}
	}

	private void ResetDraw()
	{
		m_Drawing = false;
		m_EggAfter.enabled = false;
		m_EggBefore.enabled = true;
		// This -30 degree start pairs with the +30 degree target in DoDraw, giving a 0.3 second
		// swing.
		m_ImgHammer.transform.localEulerAngles = new Vector3(0, 0, -30);
		m_ImgStar.transform.localScale = Vector3.zero;
	}

	#region Event Callback

	private void UpdateDrawInfo(int key, params object[] args)
	{
		m_TxtLeft.text = string.Format("剩余{0}次", DataClassHandler<CreditLocalData>.data.drawData.dailyBreakCount);
	}

	private void OnServerCallback(int key, params object[] args)
	{
		// A verified break uses up one of today's breaks.
		if (m_Drawing && args.Length > 0 && args[0] is CreditHttpPortData.Mission_Submit.SubData result && result.record.mission_id == CreditDefine.MISSION_EGG)
		{
			DataClassHandler<CreditLocalData>.data.drawData.dailyBreakCount--;
			UpdateDrawInfo(0);
		}
		// Called on every registered event, so m_Drawing is cleared and the buttons unlock whether
		// the request was verified or timed out.
		ResetDraw();
	}

	#endregion

	/// <summary>
	/// Reuses the close rules, so during a draw the key is swallowed without closing the panel.
	/// </summary>
	public override BackKeyCodeResult OnBackKeyDown()
	{
		OnClickClose();
		return BackKeyCodeResult.PROCESS_AND_BLOCK;
	}
    }
}

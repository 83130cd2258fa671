/*
 * Runs a timed catch draw on a Spine animation. A click either draws at once or goes through a
 * rewarded ad, depending on how many draws remain today. Two scaled timers split the catch
 * animation. At half its duration a random egg colour and a target id are picked. At its full
 * duration the reward for that id is claimed and the panel returns to idle. The remaining-count
 * label refreshes on open and whenever an OnDrawComplete event is raised.
 */
using DG.Tweening;
using Ixberex;
using Spine;
using Spine.Unity;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class CreditDrawPanel : AbstractPanel
    {
	[SerializeField] private SkeletonGraphic m_SpineGraph;
	[SerializeField] private Image m_ImgEgg;
	[SerializeField] private Button m_BtnClose;
	[SerializeField] private Button m_BtnDraw;
	[SerializeField] private Text m_TxtLeft;
	
	private int m_DrawId;
	private bool m_Drawing;
	/// <summary>
	/// Keys run from 0 with no gaps, so a random integer from RandomHelper.Range(0, Count) picks a
	/// colour name that is then used to find the egg sprite.
	/// </summary>
	private Dictionary<int, string> m_DictEggColors;
	/// <summary>
	/// A value of -1 means no timer is pending. Each timer is cancelled before being re-posted so
	/// repeated draws never stack callbacks.
	/// </summary>
	private int m_DrawTimer = -1;
	private int m_DrawRewardTimer = -1;

	protected override void OnUIInit()
	{
		base.OnUIInit();
		m_BtnClose.onClick.AddListener(OnClickClose);
		m_BtnDraw.onClick.AddListener(OnClickDraw);

		m_DictEggColors = new Dictionary<int, string>();
		m_DictEggColors.Add(0, "紫");
		m_DictEggColors.Add(1, "金");
		m_DictEggColors.Add(2, "红");
		m_DictEggColors.Add(3, "蓝");
	}

	protected override void OnPanelOpen(params object[] args)
	{
		base.OnPanelOpen(args);
		this.OpenDependPanel<EngineUI>(EngineUI.MaskPanel);
		RegisterEvent(CreditEventID.OnDrawComplete, UpdateDrawInfo);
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
		if (m_Drawing || DataClassHandler<CreditLocalData>.data.drawData.dailyCount <= 0)
			return;

		// Draws skip the ad while the remaining count is above the limit minus four. For example,
		// with a limit of 10, counts 10, 9, 8 and 7 draw at once, and 6 or lower plays an ad
		// first.
		if (DataClassHandler<CreditLocalData>.data.drawData.dailyCount >
		    TDCreditConstTable.GetKeyInt(CreditDefine.DAILY_DRAW_LIMIT) - 4)
		{
			DoDraw();
		}
		else
		{
			CustomExtensions.PlayAd("DoDraw", DoDraw, "Reward0", Define.AD_PLACEMENT_REWARD);
		}
	}

	private void DoDraw(bool click = false)
	{
		m_Drawing = true;
		Spine.Animation catchAnimation = m_SpineGraph.Skeleton.Data.FindAnimation("catch");
		m_SpineGraph.AnimationState.SetAnimation(0, "catch", false);

		if (m_DrawTimer > 0)
		{
			Timer.S.Cancel(m_DrawTimer);
		}
		
		// Fires halfway through the catch animation. It reveals the egg and fixes m_DrawId before
		// OnDrawOver needs it.
		m_DrawTimer = Timer.S.Post2Scale((count) =>
		{
			m_ImgEgg.sprite = FindSprite(m_DictEggColors[RandomHelper.Range(0, m_DictEggColors.Count)], false);
			m_ImgEgg.gameObject.SetActive(true);
			m_DrawId = CreditDrawMgr.S.GetRandomTarId();
			Timer.S.Cancel(m_DrawTimer);
			m_DrawTimer = -1;
		}, catchAnimation.Duration / 2);

		if (m_DrawRewardTimer > 0)
		{
			Timer.S.Cancel(m_DrawRewardTimer);
		}
		
		// Timed to the whole animation, so the reward is claimed only after the catch has visibly
		// finished.
		m_DrawRewardTimer = Timer.S.Post2Scale(OnDrawOver, catchAnimation.Duration);
	}

	private void OnDrawOver(int count)
	{
		// The check stops a stray timer from claiming a reward after the panel has already been
		// reset.
		if (m_Drawing)
		{
			CreditDrawMgr.S.GetDrawReward(m_DrawId);
			ResetDraw();
			
			Timer.S.Cancel(m_DrawRewardTimer);
			m_DrawRewardTimer = -1;
		}
	}

	private void ResetDraw()
	{
		m_Drawing = false;
		m_ImgEgg.gameObject.SetActive(false);
		// Loops idle so the character keeps animating between draws.
		m_SpineGraph.AnimationState.SetAnimation(0, "idle", true);
	}

	#region Event Callback

	private void UpdateDrawInfo(int key, params object[] args)
	{
		m_TxtLeft.text = string.Format("剩余{0}次", DataClassHandler<CreditLocalData>.data.drawData.dailyCount);
	}

	#endregion

	public override BackKeyCodeResult OnBackKeyDown()
	{
		OnClickClose();
		return BackKeyCodeResult.PROCESS_AND_BLOCK;
	}
    }
}

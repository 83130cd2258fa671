/*
 * Shows a reward popup after coins have been added. It displays the account balance and the amount
 * just added, both converted to cash by today's ratio, and floats the added amount up the screen.
 * A mixed ad view is shown while the panel is open. The ad view is hidden on close, on an
 * offline-back event, or when the ad itself is clicked. The close button appears one scaled second
 * after opening. Whether a level-finish event follows depends on the flag passed in when the panel
 * opens.
 */
using DG.Tweening;
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class CreditGetRedPackPanel : AbstractPanel
    {
	[SerializeField] private Button m_BtnClose;
	[SerializeField] private Text m_TxtCash;
	[SerializeField] private Text m_TxtAddCash;
	[SerializeField] private Text m_TxtAddCashDesc;
	[SerializeField] private Button m_BtnGoWithDraw;
	[SerializeField] private AdMixViewView m_AdView;

	/// <summary>
	/// Taken from the open arguments. It makes the close button send OnLevelFinish once, or is
	/// passed to the info panel when withdrawing.
	/// </summary>
	private bool needLoadLevel;
	private int m_Addnum;
	protected override void OnUIInit()
	{
		base.OnUIInit();
		m_BtnClose.onClick.AddListener(OnClickClose);
		m_BtnGoWithDraw.onClick.AddListener(OnClickWithdraw);

		m_AdView.BindAdInterface("GetPropertyMixView");
	}

	protected override void OnPanelOpen(params object[] args)
	{
		base.OnPanelOpen(args);
		RegisterEvent(CreditEventID.OnOfflineBack, OnOfflineBack);
		RegisterEvent(SDKEventID.OnMixViewViewClicked, OnClick);
		
		m_BtnClose.gameObject.SetActive(false);
		Timer.S.Post2Scale((i) =>
		{
			m_BtnClose.gameObject.SetActive(true);
		}, 1);

		// The ad is placed at the view's anchored height with the sign flipped, measured from the
		// top.
		int bannerPos = (int) (m_AdView.GetComponent<RectTransform>().anchoredPosition.y * -1);
		m_AdView.ShowAd(0, bannerPos, TaurusXAdSdk.Api.AdPosition.Top);
		// Expects args[0] as the added amount (int) and args[1] as the flag (bool). With fewer
		// arguments the texts keep their previous values.
		if (args.Length > 1)
		{
			m_Addnum = (int) args[0];
			needLoadLevel = (bool)args[1];
			InitUI();
		}
	}

	protected override void OnClose()
	{
		base.OnClose();
		HideMixAds();
	}

	private void InitUI()
	{
		// Points are stored as a string and divided by today's ratio. For example, "12000" points
		// at a ratio of 10000 shows 1.20.
		m_TxtCash.text = string.Format("{0:N2}<size=24> 元</size>", float.Parse(DataClassHandler<CreditLocalData>.data.strPt)/DataClassHandler<CreditLocalData>.data.withdrawData.todayRatio);
		// The added amount is shown to three decimals. For example, 3000 points at a ratio of
		// 10000 shows +0.300.
		m_TxtAddCash.text = string.Format("+{0}元", (m_Addnum/(float)DataClassHandler<CreditLocalData>.data.withdrawData.todayRatio).ToString("#0.000"));
		m_TxtAddCashDesc.text = string.Format("{0}元已存入账户余额，等待提现>", (m_Addnum / (float) DataClassHandler<CreditLocalData>.data.withdrawData.todayRatio).ToString("#0.000"));
		ShowAddCash();
	}

	private void OnClickClose()
	{
		CloseSelfPanel();
		if (needLoadLevel)
		{
			EventSystem.S.Send(EventID.OnLevelFinish);
			// Cleared so the level-finish event cannot be sent twice for one popup.
			needLoadLevel = false;
		}
	}

	private void OnClickWithdraw()
	{
		UIMgr.S.OpenPanel<CreditUI>(CreditUI.MyInfoPanel, needLoadLevel);
		CloseSelfPanel();
	}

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
		if (m_AdView != null)
		{
			m_AdView.HideAd();
		}
	}

	private void ShowAddCash()
	{
		// Kills running tweens and resets alpha and height, so reopening the panel restarts the
		// float from the bottom instead of mixing two animations.
		m_TxtAddCash.DOKill();
		m_TxtAddCash.transform.DOKill();
		m_TxtAddCash.color = new Color(m_TxtAddCash.color.r, m_TxtAddCash.color.g, m_TxtAddCash.color.b, 0);
		m_TxtAddCash.transform.SetLocalY(0);

		// Fades in over one second and out over the next, while rising 50 units during the first
		// second.
		m_TxtAddCash.DOFade(1, 1).OnComplete(() =>
		{
			m_TxtAddCash.DOFade(0, 1);
		});
		m_TxtAddCash.transform.DOLocalMoveY(50, 1);

	}
    }
}

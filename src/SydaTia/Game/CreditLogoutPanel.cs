/*
 * Shows an account-cancellation agreement. Its texts are format strings that receive the product
 * name on open. Agreeing only works once the toggle is checked. It closes the panel, sends a
 * cancellation request that clears the stored user info on success or shows a retry message on
 * failure, and logs an analytics event with the user id. Disagreeing just closes the panel and
 * logs a cancel event.
 */
using DG.Tweening;
using Ixberex;
using UnityEngine;
using UnityEngine.UI;
using Toggle = UnityEngine.UI.Toggle;

namespace SydaTia.Game
{
    public class CreditLogoutPanel : AbstractPanel
    {
	[SerializeField] private Button m_BtnAgree;
	[SerializeField] private Button m_BtnDisAgree;
	[SerializeField] private Toggle m_ToggleOn;
	[SerializeField] private Text m_TxtTitle;
	[SerializeField] private Text m_TxtContent;
	[SerializeField] private Text m_TxtLink;
	[SerializeField] private Button m_BtnUA;

	private bool m_Agree;

	protected override void OnUIInit()
	{
		base.OnUIInit();
		m_BtnUA.onClick.AddListener(OnClickUA);
		m_BtnAgree.onClick.AddListener(OnClickAgree);
		m_BtnDisAgree.onClick.AddListener(OnClickDisAgree);
		m_ToggleOn.onValueChanged.AddListener(OnToggleOn);

		// Unchecked by default, so the user must tick the agreement before the agree button takes
		// effect.
		m_ToggleOn.isOn = false;
		m_Agree = m_ToggleOn.isOn;
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		this.OpenDependPanel<EngineUI>(EngineUI.MaskPanel);
		// Each text is used as a format string, with the product name filling its {0}.
		m_TxtTitle.text = string.Format(m_TxtTitle.text, Application.productName);
		m_TxtContent.text = string.Format(m_TxtContent.text, Application.productName);
		m_TxtLink.text = string.Format(m_TxtLink.text, Application.productName);
	}

	protected override void OnClose()
	{
		base.OnClose();
	}

	private void OnClickUA()
	{
		Application.OpenURL(CreditHttpConfig.logoutAgreement);
	}

	private void OnClickAgree()
	{
		if (!m_Agree)
		{
			FloatMessage.S.ShowMsg("请您确认阅读协议,或者点击取消退出");
			return;
		}
		// The panel closes before the request returns, so a failure is reported only through the
		// float message.
		CloseSelfPanel();
		CreditServerMgr.S.RequestUserCancel(() =>
		{
			CreditUtils.ClearUserInfo();
		}, () =>
		{
			FloatMessage.S.ShowMsg("用户注销失败了，请重试");
		});
		// Logged right after sending the request, without waiting for its outcome.
		DataAnalysisMgr.S.CustomEvent("CreditLogout", DataClassHandler<CreditLocalData>.data.userId);
	}

	private void OnClickDisAgree()
	{
		CloseSelfPanel();
		DataAnalysisMgr.S.CustomEvent("CreditLogout", "cancel");
	}

	private void OnToggleOn(bool isOn)
	{
		m_Agree = isOn;
	}
    }
}

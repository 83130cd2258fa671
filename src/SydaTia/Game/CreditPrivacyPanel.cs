/*
 * Shows the privacy consent dialog, with buttons that open the privacy and user agreement pages.
 * Agreeing closes the dialog and logs two consent events. Disagreeing leaves it open, shows a
 * message and logs two refusal events, so the only way past the dialog in this class is to agree.
 */
using DG.Tweening;
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class CreditPrivacyPanel : AbstractPanel
    {
	[SerializeField] private Button m_BtnAgree;
	[SerializeField] private Button m_BtnDisAgree;
	[SerializeField] private Button m_BtnUA;
	[SerializeField] private Button m_BtnPA;

	protected override void OnUIInit()
	{
		base.OnUIInit();
		m_BtnPA.onClick.AddListener(OnClickPA);
		m_BtnUA.onClick.AddListener(OnClickUA);
		m_BtnAgree.onClick.AddListener(OnClickAgree);
		m_BtnDisAgree.onClick.AddListener(OnClickDisAgree);
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		this.OpenDependPanel<EngineUI>(EngineUI.MaskPanel);
		// Logged on every open, so repeated prompts are counted separately.
		DataAnalysisMgr.S.CustomEvent("show_privacy");
	}

	protected override void OnClose()
	{
		base.OnClose();
	}

	private void OnClickPA()
	{
		Application.OpenURL(CreditHttpConfig.privacyAgreement);
	}

	private void OnClickUA()
	{
		Application.OpenURL(CreditHttpConfig.userAgreement);
	}

	private void OnClickAgree()
	{
		CloseSelfPanel();
		DataAnalysisMgr.S.CustomEvent("CreditPrivacy", "true");
		DataAnalysisMgr.S.CustomEvent("privacy_yes");
	}

	private void OnClickDisAgree()
	{
		// The panel stays open here, so the user has to agree to continue.
		FloatMessage.S.ShowMsg("请您同意授权，否则无法使用本APP");
		DataAnalysisMgr.S.CustomEvent("CreditPrivacy", "false");
		DataAnalysisMgr.S.CustomEvent("privacy_no");
	}
    }
}

/*
 * Confirms a small cash withdrawal for the mission id passed on open. Abandon shows a second
 * confirmation layer: its confirm closes the panel and its cancel hides the layer again. OK needs
 * a bound WeChat id, then opens the server-connect panel, sends the WeChat Pay withdraw request
 * and closes. The bind label and button follow the stored WeChat data and refresh when user info
 * is fetched.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class LittleCashCommitPanel : AbstractAnimPanel
	{
		[SerializeField]
		private Text m_TxtBind;

		[SerializeField]
		private Button m_BtnBind;

		[SerializeField]
		private Button m_BtnOK;

		[SerializeField]
		private Button m_BtnAbadon;

		[SerializeField]
		private Transform m_TransSureAgain;

		[SerializeField]
		private Button m_BtnCancel;

		[SerializeField]
		private Button m_BtnAbadonAgain;

		private string m_MissionID;

		private void Awake()
		{
			base.Awake();
		}

		protected override void OnUIInit()
		{
			m_BtnAbadon.onClick.AddListener(OnClickAbadon);
			m_BtnAbadonAgain.onClick.AddListener(OnClickAbadonAgain);
			m_BtnBind.onClick.AddListener(OnClickBind);
			m_BtnCancel.onClick.AddListener(OnClickCancel);
			m_BtnOK.onClick.AddListener(OnClickOK);
		}

		protected override void OnPanelOpen(params object[] args)
		{
			if (args.Length != 0)
			{
				// Without arguments, the mission id from the previous open is kept.
				m_MissionID = args[0].ToString();
			}
			RegisterEvent(CreditEventID.OnCreditUserInfoFetched, UpdateWechatUI);
			// It is called directly with key 0 so the bind state is correct before any fetch event
			// arrives.
			UpdateWechatUI(0);
			ShowAgain(false);
		}

		private void ShowAgain(bool show)
		{
			m_TransSureAgain.gameObject.SetActive(show);
		}

		private void OnClickAbadon()
		{
			ShowAgain(true);
		}

		private void OnClickAbadonAgain()
		{
			CloseSelfPanel();
		}

		private void OnClickCancel()
		{
			ShowAgain(false);
		}

		private void OnClickOK()
		{
			// Without a stored WeChat id, a floating message is shown and nothing is sent.
			if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.wechatId))
			{
				FloatMessage.S.ShowMsg("请先绑定微信！");
				return;
			}
			UIMgr.S.OpenTopPanel(CreditUI.CreditServerConnectPanel);
			// The request description is a fixed prefix followed by the stored user id.
			CreditServerMgr.S.WithdrawRequest_WXPay(m_MissionID, Application.productName, "小额提现_" + DataClassHandler<CreditLocalData>.data.userId);
			CloseSelfPanel();
		}

		private void OnClickBind()
		{
			// Login starts only when no WeChat id is stored; once an id is bound, the button is
			// hidden anyway.
			if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.wechatId))
			{
				Debug.Log("--- wechat click ");
				WeShareMgr.S.Login(LoginType.Wechat);
			}
		}

		private void UpdateWechatUI(int key, params object[] param)
		{
			m_TxtBind.text = string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.wechatId) ? "未绑定" : DataClassHandler<CreditLocalData>.data.nickname;
			m_BtnBind.gameObject.SetActive(string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.wechatId));
		}
	}
}

/*
 * Collects a real name and ID number to submit a withdrawal for the mission id passed in when the
 * panel opens. The submit only goes ahead after WeChat is bound, both fields are filled and the
 * agreement toggle is on. It then opens the server connect panel, which waits for the result. The
 * WeChat label and bind button are refreshed on open and whenever OnCreditUserInfoFetched is
 * raised.
 */
using SydaTia.Game;
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    public class CreditWithdrawCommitPanel : AbstractPanel
    {
        [SerializeField] private Button m_BtnWithdraw;
        [SerializeField] private Button m_BtnBack;
        [SerializeField] private InputField m_InputName;
        [SerializeField] private InputField m_InputID;
        [SerializeField] private Text m_TxtBind;
        [SerializeField] private Button m_BtnBind;
        [SerializeField] private Button m_BtnCloud;
        [SerializeField] private Toggle m_TogCloud;

        /// <summary>
        /// Taken from args[0] on open. An open without arguments keeps the id from the previous
        /// open.
        /// </summary>
        private string m_MissionId;

        protected override void OnUIInit()
        {
            base.OnUIInit();

            m_BtnWithdraw.onClick.AddListener(OnClickWithdraw);
            m_BtnBack.onClick.AddListener(OnClickBack);
            m_BtnBind.onClick.AddListener(OnClickBind);
            m_BtnCloud.onClick.AddListener(OnClickCloud);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            OpenDependPanel<EngineUI>(EngineUI.MaskPanel);
            if (args != null && args.Length > 0)
            {
                m_MissionId = args[0].ToString();
            }

            RegisterEvent<CreditEventID>(CreditEventID.OnCreditUserInfoFetched, UpdateWechatUI);
            UpdateWechatUI(0);
        }

        private void OnClickBack()
        {
            CloseSelfPanel();
        }

        private void OnClickWithdraw()
        {
            // The checks run in a fixed order, and only the first failure is reported as a float
            // message.
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.wechatId))
            {
                FloatMessage.S.ShowMsg("请先绑定微信！");
                return;
            }
            
            if (string.IsNullOrEmpty(m_InputName.text) ||
                string.IsNullOrEmpty(m_InputID.text))
            {
                FloatMessage.S.ShowMsg("姓名或身份证号不能为空");
                return;
            }

            if (!m_TogCloud.isOn)
            {
                FloatMessage.S.ShowMsg("请阅读并同意《云账户结算协议》！");
                return;
            }

            // The waiting panel is opened before the request, so it is already subscribed when the
            // withdraw result events arrive.
            UIMgr.S.OpenTopPanel<CreditUI>(CreditUI.CreditServerConnectPanel);
            // The last argument is a remark of a fixed prefix plus the local user id.
            CreditServerMgr.S.WithdrawRequest(m_MissionId, m_InputName.text, m_InputID.text, Application.productName, "提现活动_" + DataClassHandler<CreditLocalData>.data.userId);
        }

        private void UpdateWechatUI(int key, params object[] param)
        {
            // Shows the nickname once a WeChat id exists, otherwise the unbound text. The bind
            // button is visible only while unbound.
            m_TxtBind.text = string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.wechatId) ? "未绑定" : DataClassHandler<CreditLocalData>.data.nickname;
            m_BtnBind.gameObject.SetActive(string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.wechatId));
        }

        private void OnClickBind()
        {
            // Login is started only while no WeChat id is stored, so a second press after binding
            // does nothing.
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.wechatId))
            {
                Debug.Log("--- wechat click ");
                WeShareMgr.S.Login(LoginType.Wechat);
            }
        }

        private void OnClickCloud()
        {
            Application.OpenURL(CreditHttpConfig.cooperAgreement);
        }
        

    }
}

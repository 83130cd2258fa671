/*
 * Shows the saved invite code, offers copy, share and the code-binding panel, and on each open
 * asks the server for invite counts, filling them in when OnCreditInviteInfoFetched arrives.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    /// <summary>
    /// The player's invite code: copy it, share it, or enter the code of whoever invited them.
    /// </summary>
    public class CreditInvitationPanel : AbstractPanel
    {
        [SerializeField] private Text m_TxtCode;
        [SerializeField] private Text m_TxtInvited;
        [SerializeField] private Button m_BtnCopy;
        [SerializeField] private Button m_BtnShare;
        [SerializeField] private Button m_BtnGetInvitation;
        [SerializeField] private Button m_BtnClose;

        protected override void OnUIInit()
        {
            m_BtnCopy.onClick.AddListener(() =>
            {
                // Copies inviteCode from the saved data, the same value shown in m_TxtCode.
                UniClipboard.SetText(DataClassHandler<CreditLocalData>.data.inviteCode);
                FloatMessage.S.ShowMsg("复制成功");
            });
            m_BtnShare.onClick.AddListener(() => CreditMgr.S.DoShare());
            m_BtnGetInvitation.onClick.AddListener(() => UIMgr.S.OpenTopPanel(CreditUI.CreditGetInvitationPanel));
            m_BtnClose.onClick.AddListener(CloseSelfPanel);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            m_TxtCode.text = DataClassHandler<CreditLocalData>.data.inviteCode;
            // Registered before the request goes out, so the reply cannot arrive with no listener.
            RegisterEvent(CreditEventID.OnCreditInviteInfoFetched, OnInviteInfoFetched);
            CreditServerMgr.S.GetInviteRecord();
        }

        private void OnInviteInfoFetched(int key, params object[] args)
        {
            // The event's first argument must be a Get_Invitation_Record.SubData; total and valid
            // fill the invited and valid counts.
            var data = (CreditHttpPortData.Get_Invitation_Record.SubData)args[0];
            m_TxtInvited.text = string.Format("已邀请{0}人，有效{1}人", data.total, data.valid);
        }
    }
}

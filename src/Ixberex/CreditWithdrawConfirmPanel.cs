/*
 * Shows the invitation condition for a withdrawal: the required friend count and coin target from
 * remote config, and the player's counts once the server reply arrives. Each open resets the panel
 * to not eligible and requests the invite record. OnCreditInviteInfoFetched updates the counts and
 * turns the button into withdraw-now when both thresholds are met.
 */
using SydaTia.Game;
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    public class CreditWithdrawConfirmPanel : AbstractPanel
    {
        [SerializeField] private Text m_TxtRule;
        [SerializeField] private Text m_TxtInvited;
        [SerializeField] private Text m_TxtOK;
        [SerializeField] private Button m_BtnWithdraw;
        [SerializeField] private Button m_BtnBack;
        [SerializeField] private Text m_TxtButton;

        private string m_MissionId;
        /// <summary>
        /// Reset to false on each open and set true only by OnCreditInviteInfoFetched. Nothing here
        /// sets it back to false after that.
        /// </summary>
        private bool m_CanWithdraw;

        protected override void OnUIInit()
        {
            m_BtnWithdraw.onClick.AddListener(OnClickWithdraw);
            m_BtnBack.onClick.AddListener(OnClickBack);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            OpenDependPanel<EngineUI>(EngineUI.MaskPanel);
            RegisterEvent<CreditEventID>(CreditEventID.OnCreditInviteInfoFetched, OnCreditInviteInfoFetched);
            // The request goes out after the handler is registered, so a reply raised during this
            // call is still caught.
            CreditServerMgr.S.GetInviteRecord();
            m_CanWithdraw = false;
            m_TxtRule.text = $"最后一步：邀请{CreditRemoteConfMgr.S.invitationHandler.inviteCountNeed}位好友且每位好友在游戏中获得{CreditRemoteConfMgr.S.invitationHandler.inviteCoinNeed}金币即可提现";
            m_TxtButton.text = "去邀请";

            if (args != null && args.Length > 0)
            {
                m_MissionId = args[0].ToString();
            }
        }

        private void OnClickBack()
        {
            CloseSelfPanel();
        }

        /// <summary>
        /// Both branches close this panel. When the invites are not yet enough, it also closes the
        /// withdraw panel.
        /// </summary>
        private void OnClickWithdraw()
        {
            if (m_CanWithdraw)
            {
                CloseSelfPanel();
                return;
            }
            CloseSelfPanel();
            UIMgr.S.ClosePanelAsUIID<CreditUI>(CreditUI.CreditWithdrawPanel);
        }

        private void OnCreditInviteInfoFetched(int key, params object[] args)
        {
            if (args != null && args.Length > 0)
            {
                // args[0] must be the invitation record SubData, or the cast throws.
                CreditHttpPortData.Get_Invitation_Record.SubData data = (CreditHttpPortData.Get_Invitation_Record.SubData)args[0];
                m_TxtInvited.text = string.Format("已邀请好友：{0}人", data.total);
                m_TxtOK.text = string.Format("达标人数：{0}人", data.valid);
                // Both totals must reach the needed count. For example, with 3 needed, total 5 and
                // valid 2 the button stays unchanged.
                if (data.total >= CreditRemoteConfMgr.S.invitationHandler.inviteCountNeed && data.valid >= CreditRemoteConfMgr.S.invitationHandler.inviteCountNeed)
                {
                    m_TxtButton.text = "立即提现";
                    m_CanWithdraw = true;
                }
            }
        }


    }
}

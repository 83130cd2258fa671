/*
 * Ids passed to UIMgr to open and close credit panels, for example CreditUI.CreditSignPanel from
 * the hub's sign button.
 */
namespace Ixberex
{
    /// <summary>
    /// Panels of the credit system (CreditMgr registers them with UIDataTable).
    /// </summary>
    public enum CreditUI
    {
        /// <summary>
        /// The members take implicit values from 0 in order, so inserting or reordering one
        /// renumbers every member after it, and anything stored by number would then name another
        /// panel.
        /// </summary>
        CreditLoginPanel,
        CreditDrawPanel,
        CreditBreakEggPanel,
        CreditServerConnectPanel,
        CreditInvitationPanel,
        CreditGetInvitationPanel,
        CreditPopPrizePanel,
        CreditCommonPopPanel,
        CreditMixAdDisplayPanel,
        CreditJackpotPanel,
        CreditJackpotPopPanel,
        CreditPrizeAddressPanel,
        CreditWithdrawPanel,
        CreditWithdrawConfirmPanel,
        CreditPopRecordPanel,
        CreditWithdrawCommitPanel,
        LittleCashCommitPanel,
        LittleCashPanel,
        CreditTaskPanel,
        CreditSignPanel,
        CreditPrivacyPanel,
        CreditLogoutPanel,
        CreditRankPanel,
        CreditWheelPanel,
        CreditRedPackPanel,
        CreditGetRedPackPanel,
        CreditRedPackPopPanel,
        MyInfoPanel,
        GetPropertyPanel,
        GuidePropertyPanel,
        CreditTopEntryPanel,
        CreditMainPanel,
    }
}

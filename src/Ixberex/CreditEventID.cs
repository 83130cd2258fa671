/*
 * Event keys for the credit system; members take values by position from 0, so inserting one
 * shifts every later value.
 */
namespace Ixberex
{
    /// <summary>
    /// Events of the credit system, sent through EventSystem (payloads: see the senders).
    /// </summary>
    public enum CreditEventID
    {
        OnCreditUserInfoFetched,
        OnCreditUserWechatLogined,
        OnWechatShareFetch,
        OnCreditMissionInfoFetched,
        /// <summary>
        /// The payload is a Mission_Submit.SubData; CreditJPInfoMgr turns jackpot records among
        /// them into OnJackPotActDone.
        /// </summary>
        OnCreditMissionVerified,
        OnCreditMissionDoubled,
        OnCreditMissionCompletionQueried,
        /// <summary>
        /// Sent by CreditHttpHandler when a reply is missing or has an empty body, with the mission
        /// id for mission calls and no payload otherwise.
        /// </summary>
        OnCreditRequestTimeout,
        OnCreditRemoteConfFetched_CoinDamp,
        OnCreditRemoteConfFetched_Withdraw,
        OnRCWheelFetch,
        OnRCWechatLoginFetch,
        OnRCPrivacyFetch,
        OnWheelTaskUpdate,
        OnCreditPtUpdate,
        OnCreditWithdrawInfoFetched,
        OnCreditWithdrawProgressed,
        OnCreditWithdrawError,
        /// <summary>
        /// The payload is a Get_Invitation_Record.SubData with the total and valid counts.
        /// </summary>
        OnCreditInviteInfoFetched,
        OnCreditInviteAward,
        OnCreditTaskTrigger,
        OnCreditTaskRewardGet,
        OnCreditTaskRewardVerified,
        OnCreditTaskChecked,
        OnCreditTaskDailyClear,
        OnCreditTaskRedPoint,
        OnCreditDoSign,
        OnCreditDoWithdrawSign,
        OnCreditSignChecked,
        OnCreditTimeTick,
        OnDrawComplete,
        OnJackPotActDone,
        OnActValueChanged,
        CreditRefreshDrawTestDatas,
        OnCreditGetPropClosed,
        OnCreditAddGameToken,
        OnCreditSettingBack,
        OnOfflineBack,
    }
}

/*
 * The withdraw event is sent whether the fetch succeeds or fails; after a failure, hasWithdraw
 * keeps its default of false.
 */
namespace Ixberex
{
    /// <summary>
    /// Withdraw switch ("withdraw": true/false). Sends OnCreditRemoteConfFetched_Withdraw either way.
    /// </summary>
    public class CreditRCWithdrawHandler : CreditRCHandler
    {
        public bool hasWithdraw;

        public CreditRCWithdrawHandler() : base("withdraw")
        {
        }

        protected override void OnFetched(string value)
        {
            // Text other than true or false throws here, before the event is sent.
            hasWithdraw = bool.Parse(value);
            OnFailed();
        }

        protected override void OnFailed()
        {
            EventSystem.S.Send(CreditEventID.OnCreditRemoteConfFetched_Withdraw, CreditRemoteConfType.Withdraw);
        }
    }
}

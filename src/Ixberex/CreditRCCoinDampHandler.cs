namespace Ixberex
{
    /// <summary>
    /// Coin damping level ("coin_damping": an int, 0 = none). Sends OnCreditRemoteConfFetched_CoinDamp
    /// either way, so mission info is applied even when the fetch fails.
    /// </summary>
    public class CreditRCCoinDampHandler : CreditRCHandler
    {
        public int coinDampingLvl;

        public CreditRCCoinDampHandler() : base("coin_damping")
        {
        }

        protected override void OnFetched(string value)
        {
            coinDampingLvl = int.Parse(value);
            OnFailed();
        }

        protected override void OnFailed()
        {
            EventSystem.S.Send(CreditEventID.OnCreditRemoteConfFetched_CoinDamp);
        }
    }
}

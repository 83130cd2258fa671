namespace Ixberex
{
    /// <summary>
    /// Privacy agreement switch ("privacy": true/false); off until fetched. Sends OnRCPrivacyFetch
    /// when fetched.
    /// </summary>
    public class CreditRCPrivacyHandler : CreditRCHandler
    {
        public bool isOn;

        public CreditRCPrivacyHandler() : base("privacy")
        {
        }

        protected override void OnFetched(string value)
        {
            isOn = bool.Parse(value);
            EventSystem.S.Send(CreditEventID.OnRCPrivacyFetch);
        }
    }
}

namespace Ixberex
{
    /// <summary>
    /// Wheel activity switch ("wheel_version": true/false). Sends OnRCWheelFetch when fetched, as the
    /// wheel level does, so the button is checked whichever reply comes last.
    /// </summary>
    public class CreditRCWheelVersionHandler : CreditRCHandler
    {
        public bool hasAct;

        public CreditRCWheelVersionHandler() : base("wheel_version")
        {
        }

        protected override void OnFetched(string value)
        {
            hasAct = bool.Parse(value);
            EventSystem.S.Send(CreditEventID.OnRCWheelFetch);
        }
    }
}

namespace Ixberex
{
    /// <summary>
    /// Wheel activity switch ("wheel_version": true/false).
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
        }
    }
}

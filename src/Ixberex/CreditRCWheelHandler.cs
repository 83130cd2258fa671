namespace Ixberex
{
    /// <summary>
    /// Lowest level that shows the wheel ("wheel": an int). Sends OnRCWheelFetch when fetched.
    /// </summary>
    public class CreditRCWheelHandler : CreditRCHandler
    {
        public int value = int.MaxValue;

        public CreditRCWheelHandler() : base("wheel")
        {
        }

        protected override void OnFetched(string value)
        {
            this.value = int.Parse(value);
            EventSystem.S.Send(CreditEventID.OnRCWheelFetch);
        }
    }
}

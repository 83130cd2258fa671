using System.Globalization;

namespace Ixberex
{
    /// <summary>
    /// Ad cool-down in seconds under the key given.
    /// </summary>
    public class CreditRCAdCDHandler : CreditRCHandler
    {
        public float adCD = 30f;

        public CreditRCAdCDHandler(string key) : base(key)
        {
        }

        protected override void OnFetched(string value)
        {
            adCD = float.Parse(value, CultureInfo.InvariantCulture);
        }
    }
}

using TaurusXAdSdk;

namespace Ixberex
{
    /// <summary>
    /// One ad unit ("Reward0", "Inter0") of the ad SDK.
    /// </summary>
    public class AdInterface
    {
        public string unit;

        public bool isAdReady => TaurusXAds.IsReady(unit);
    }
}

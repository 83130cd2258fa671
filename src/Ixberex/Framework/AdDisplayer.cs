using TaurusXAdSdk;

namespace Ixberex
{
    /// <summary>
    /// Shows an interstitial: AdDisplayer.Builder().SetPlacementID(id).Show(tag).
    /// </summary>
    public class AdDisplayer
    {
        const string INTER_UNIT = "Inter0";

        string m_PlacementID;

        public static AdDisplayer Builder()
        {
            return new AdDisplayer();
        }

        // Show even when the ad cooldown has not passed; there is no cooldown here.
        public AdDisplayer SetForceShow(bool force)
        {
            return this;
        }

        public AdDisplayer SetPlacementID(string placementId)
        {
            m_PlacementID = placementId;
            return this;
        }

        public void Show(string tag)
        {
            TaurusXAds.ShowInterstitial(INTER_UNIT, m_PlacementID);
        }
    }
}

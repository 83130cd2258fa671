using System;
using System.Collections.Generic;
using TaurusXAdSdk;

namespace Ixberex
{
    /// <summary>
    /// Rewarded ads through the TaurusX SDK. adCommonCallback runs after every rewarded ad.
    /// </summary>
    public class AdsMgr : TSingleton<AdsMgr>
    {
        public Action adCommonCallback;

        Dictionary<string, AdInterface> m_Interfaces = new Dictionary<string, AdInterface>();

        public AdInterface GetAdInterface(string unit)
        {
            AdInterface ad;
            if (!m_Interfaces.TryGetValue(unit, out ad))
            {
                ad = new AdInterface() { unit = unit };
                m_Interfaces[unit] = ad;
            }
            return ad;
        }

        // tag is the analytics label of the ad; onDone gets whether it was watched to the end.
        public void ShowRewardAd(string adUnit, string placement, string tag, Action<bool> onDone)
        {
            Log.i("reward ad {0}", tag);
            TaurusXAds.ShowRewardedVideo(adUnit, placement, rewarded =>
            {
                adCommonCallback?.Invoke();
                onDone?.Invoke(rewarded);
            });
        }
    }
}

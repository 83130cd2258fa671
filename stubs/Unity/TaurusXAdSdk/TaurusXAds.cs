// Stand-in for the TaurusX ad SDK: a rewarded ad completes with success on the next frame, as a watched ad calls back later; interstitials and mix views log a line and show nothing.
using System;
using UnityEngine;

namespace TaurusXAdSdk
{
    public static class TaurusXAds
    {
        public static bool IsReady(string adUnit)
        {
            return true;
        }

        public static void ShowRewardedVideo(string adUnit, string placement, Action<bool> onRewarded)
        {
            Debug.Log($"[TaurusX] rewarded ad {adUnit}/{placement} shown, rewarded");
            EngineHost.Post(() => onRewarded(true));
        }

        public static void ShowInterstitial(string adUnit, string placement)
        {
            Debug.Log($"[TaurusX] interstitial {adUnit}/{placement}");
        }

        public static void ShowMixView(string adUnit, int x, int y, Api.AdPosition position)
        {
            Debug.Log($"[TaurusX] mix view {adUnit} at {position} ({x}, {y})");
        }

        public static void HideMixView(string adUnit)
        {
            Debug.Log($"[TaurusX] mix view {adUnit} hidden");
        }
    }
}

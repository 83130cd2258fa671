using System;
using System.Collections;
using DG.Tweening;
using Spine.Unity;
using TaurusXAdSdk;
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    /// <summary>
    /// Time stamps, daily check, ad shortcuts and extension methods on engine types.
    /// </summary>
    public static class CustomExtensions
    {
        private static Action m_AdCommonCallback;

        #region time

        // Milliseconds of the device's local clock since 1970 as text; its readers compare it with DateTime.Now.
        public static string GetTimeStamp()
        {
            return ((long)(DateTime.Now - new DateTime(1970, 1, 1)).TotalMilliseconds).ToString();
        }

        // Unix seconds as text.
        public static string GetTimeStampUniSec()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
        }

        // UTC DateTime of a millisecond stamp.
        public static DateTime GetTimeFromTimestamp(string msTimestamp)
        {
            return DateTimeOffset.FromUnixTimeMilliseconds(long.Parse(msTimestamp)).UtcDateTime;
        }

        // Seconds passed since a GetTimeStamp stamp.
        public static long GetSecFromTimestamps(this string msTimestamp)
        {
            return (long.Parse(GetTimeStamp()) - long.Parse(msTimestamp)) / 1000;
        }

        // Calendar days passed since the date stored under prefsKey (1 when none is stored); stores today.
        public static int CheckIsNewDay(string prefsKey)
        {
            DateTime today = DateTime.Now.Date;
            string last = PlayerPrefs.GetString(prefsKey, "");
            PlayerPrefs.SetString(prefsKey, today.ToString("yyyy-MM-dd"));
            DateTime lastDay;
            if (!DateTime.TryParseExact(last, "yyyy-MM-dd", null, System.Globalization.DateTimeStyles.None, out lastDay))
            {
                return 1;
            }
            return (int)(today - lastDay).TotalDays;
        }

        // Channel name used in remote-config paths.
        public static string GetSDKChannel()
        {
            return "default";
        }

        #endregion

        #region ads

        // Shows a rewarded video; onDone gets whether it was watched. tag (an analytics label) is unused here.
        public static void PlayAd(this string tag, Action<bool> onDone, string adUnit, string placement)
        {
            TaurusXAds.ShowRewardedVideo(adUnit, placement, rewarded =>
            {
                m_AdCommonCallback?.Invoke();
                onDone(rewarded);
            });
        }

        public static bool IsAdReady(string adUnit)
        {
            return AdsMgr.S.GetAdInterface(adUnit).isAdReady;
        }

        // cb runs after every rewarded ad.
        public static void SetAdCommonCallback(Action cb)
        {
            m_AdCommonCallback = cb;
        }

        #endregion

        #region extensions

        // Resets local position and rotation, and sets the local scale. The bool is not used.
        public static void ResetTrans(this Transform t, float scale = 1, bool b = false)
        {
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one * scale;
        }

        public static void ResetTrs(this GameObject go)
        {
            go.transform.ResetTrans();
        }

        public static void SetLocalY(this Transform t, float y)
        {
            Vector3 p = t.localPosition;
            p.y = y;
            t.localPosition = p;
        }

        public static T AddMissingComponent<T>(this GameObject go) where T : Component
        {
            T c = go.GetComponent<T>();
            if (c == null)
            {
                c = go.AddComponent<T>();
            }
            return c;
        }

        // Sets the layer of go and all its children; a null go is ignored.
        public static void SetAllLayer(this GameObject go, int layer)
        {
            if (go == null)
            {
                return;
            }
            go.layer = layer;
            for (int i = 0; i < go.transform.childCount; i++)
            {
                go.transform.GetChild(i).gameObject.SetAllLayer(layer);
            }
        }

        public static RectTransform rectTransform(this Component c)
        {
            return c.GetComponent<RectTransform>();
        }

        // Enum value by name.
        public static T GetStringEnum<T>(this string name) where T : struct
        {
            return (T)Enum.Parse(typeof(T), name);
        }

        // Calls a after delay seconds (scaled) while mb lives; at once for 0.
        public static void CallWithDelay(this MonoBehaviour mb, Action a, float delay)
        {
            if (delay <= 0)
            {
                a();
                return;
            }
            mb.StartCoroutine(DelayCall(a, delay));
        }

        private static IEnumerator DelayCall(Action a, float delay)
        {
            yield return new WaitForSeconds(delay);
            a();
        }

        // First toggle under the group that is on, or null.
        public static Toggle GetActive(this ToggleGroup g)
        {
            foreach (var t in g.GetComponentsInChildren<Toggle>())
            {
                if (t.isOn)
                {
                    return t;
                }
            }
            return null;
        }

        // Tweens the vertical scroll position.
        public static void DoScrollVertical(this ScrollRect sr, float normalizedPos, float duration)
        {
            DOTween.To(() => sr.verticalNormalizedPosition, v => sr.verticalNormalizedPosition = v, normalizedPos, duration);
        }

        // Plays anim on track 0; onComplete runs once, at the first Complete (also when looping).
        public static void PlayAnim(this SkeletonAnimation skeleton, string anim, bool loop, Action onComplete = null)
        {
            var entry = skeleton.AnimationState.SetAnimation(0, anim, loop);
            if (onComplete == null)
            {
                return;
            }
            bool done = false;
            entry.Complete += e =>
            {
                if (!done)
                {
                    done = true;
                    onComplete();
                }
            };
        }

        #endregion
    }
}

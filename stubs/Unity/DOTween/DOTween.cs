// Stand-in for DOTween's DG.Tweening.DOTween: the list of playing tweens, moved each frame on engine time.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        private static readonly List<Tween> s_Tweens = new List<Tween>();
        private static DOTweenComponent s_Runner;

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            return Tweener.Of(null, getter, setter, endValue, duration);
        }

        // Kills the playing tweens of that target
        public static void Kill(object targetOrId, bool complete = false)
        {
            foreach (Tween t in s_Tweens.ToArray())
            {
                if (Equals(t.m_Target, targetOrId))
                {
                    t.Kill(complete);
                }
            }
        }

        // The runner is made with the first tween, and again after the engine was reset
        internal static void Add(Tween t)
        {
            if (s_Runner == null)
            {
                s_Tweens.Clear();
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                s_Runner = go.AddComponent<DOTweenComponent>();
            }
            t.m_Active = true;
            s_Tweens.Add(t);
        }

        internal static void Remove(Tween t)
        {
            t.m_Active = false;
            s_Tweens.Remove(t);
        }

        // One frame: tweens of destroyed targets stop, finished ones are removed and then complete
        internal static void Update(float dt)
        {
            foreach (Tween t in s_Tweens.ToArray())
            {
                if (!t.m_Active)
                {
                    continue;
                }
                try
                {
                    if (t.TargetGone())
                    {
                        Remove(t);
                    }
                    else if (t.Step(dt))
                    {
                        Remove(t);
                        t.m_OnComplete?.Invoke();
                    }
                }
                catch (Exception e)
                {
                    // As DOTween's safe mode: the failing tween is dropped and the others go on
                    Remove(t);
                    Debug.LogError(e.ToString());
                }
            }
        }
    }
}

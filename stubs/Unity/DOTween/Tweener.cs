// Stand-in for DOTween's DG.Tweening.Tweener: one value moved from its start to an end by a setter.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public class Tweener : Tween
    {
        private readonly Action m_Begin;
        private readonly Action<float> m_Set;

        // begin captures the start value; set gets the fraction done (Incremental loops go past 1)
        internal Tweener(object target, float duration, Action begin, Action<float> set)
        {
            m_Target = target;
            m_Duration = duration;
            m_Begin = begin;
            m_Set = set;
            DOTween.Add(this);
        }

        // A value moved from what get gives at the start to end
        internal static Tweener Of(object target, Func<float> get, Action<float> set, float end, float duration)
        {
            float from = 0f;
            return new Tweener(target, duration, () => from = get(), f => set(from + (end - from) * f));
        }

        internal static Tweener Of(object target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration)
        {
            Vector3 from = Vector3.zero;
            return new Tweener(target, duration, () => from = get(), f => set(from + (end - from) * f));
        }

        protected override void Begin()
        {
            m_Begin();
        }

        protected override void Apply(float pos, int loop)
        {
            m_Set((m_Duration > 0f ? pos / m_Duration : 1f) + loop);
        }
    }
}

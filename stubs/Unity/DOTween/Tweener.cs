// Stand-in for DOTween's DG.Tweening.Tweener: one value moved from its start to an end by a setter.
using System;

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

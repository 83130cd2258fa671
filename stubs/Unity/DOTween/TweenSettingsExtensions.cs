// Stand-in for DOTween's DG.Tweening.TweenSettingsExtensions: settings, callbacks and Sequence building.
using System;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        // loops -1 is infinite
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            t.m_Loops = loops == 0 ? 1 : (loops < 0 ? -1 : loops);
            t.m_LoopType = loopType;
            return t;
        }

        // Eases are not computed: every tween runs linearly
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            return t;
        }

        // Before the first loop only
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.m_Delay = delay;
            return t;
        }

        // Called once, after the last loop
        public static T OnComplete<T>(this T t, Action action) where T : Tween
        {
            t.m_OnComplete = action;
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            return s.Add(s.m_Duration, t);
        }

        // Starts with the child added last
        public static Sequence Join(this Sequence s, Tween t)
        {
            return s.Add(s.m_LastStart, t);
        }

        public static Sequence Insert(this Sequence s, float atPosition, Tween t)
        {
            return s.Add(atPosition, t);
        }
    }
}

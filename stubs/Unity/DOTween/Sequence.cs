// Stand-in for DOTween's DG.Tweening.Sequence: child tweens played on one timeline.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        private readonly List<Tween> m_Items = new List<Tween>();
        private readonly List<float> m_Starts = new List<float>();
        // Start of the last child added, where Join puts the next one
        internal float m_LastStart;

        internal Sequence()
        {
            DOTween.Add(this);
        }

        // Takes t out of the DOTween list and plays it from time at
        internal Sequence Add(float at, Tween t)
        {
            DOTween.Remove(t);
            m_Items.Add(t);
            m_Starts.Add(at);
            m_LastStart = at;
            m_Duration = Math.Max(m_Duration, at + t.FullDuration);
            return this;
        }

        protected override void Begin()
        {
        }

        // Rewinds the children not reached yet (last first), then moves the others in order
        protected override void Apply(float pos, int loop)
        {
            for (int i = m_Items.Count - 1; i >= 0; i--)
            {
                if (pos < m_Starts[i] && m_Items[i].m_Started)
                {
                    Move(m_Items[i], 0f);
                }
            }
            for (int i = 0; i < m_Items.Count; i++)
            {
                if (pos >= m_Starts[i])
                {
                    Move(m_Items[i], Math.Min(pos - m_Starts[i], m_Items[i].FullDuration));
                }
            }
        }

        // A child whose target was destroyed is skipped
        private static void Move(Tween t, float time)
        {
            if (t.m_Last != time && !t.TargetGone())
            {
                t.m_Last = time;
                t.Goto(time);
            }
        }
    }
}

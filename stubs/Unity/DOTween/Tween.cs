// Stand-in for DOTween's DG.Tweening.Tween: the timing, loops and completion shared by Tweener and Sequence.
using System;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal object m_Target;
        internal float m_Duration;
        internal float m_Delay;
        internal float m_Elapsed;
        // Last time a parent Sequence moved this child to
        internal float m_Last = -1f;
        // -1 is infinite
        internal int m_Loops = 1;
        internal LoopType m_LoopType;
        internal bool m_Started;
        // Playing in the DOTween list
        internal bool m_Active;
        internal Action m_OnComplete;

        internal float FullDuration
        {
            get { return m_Loops < 0 ? float.PositiveInfinity : m_Duration * m_Loops; }
        }

        // Captures the start values, the first time the tween plays
        protected abstract void Begin();

        // Shows the tween at pos (0..duration) of a loop; loop counts only for Incremental loops
        protected abstract void Apply(float pos, int loop);

        internal bool TargetGone()
        {
            return m_Target is UnityEngine.Object o && o == null;
        }

        // Moves to time t after the delay; true when the last loop is done
        internal bool Goto(float t)
        {
            if (!m_Started)
            {
                m_Started = true;
                Begin();
            }
            bool done = t >= FullDuration;
            int loop = 0;
            float pos = m_Duration;
            if (done)
            {
                loop = Math.Max(m_Loops - 1, 0);
            }
            else if (m_Duration > 0f)
            {
                loop = (int)(t / m_Duration);
                pos = t - loop * m_Duration;
            }
            if (m_LoopType == LoopType.Yoyo && loop % 2 == 1)
            {
                pos = m_Duration - pos;
            }
            Apply(pos, m_LoopType == LoopType.Incremental ? loop : 0);
            return done;
        }

        // One frame of a playing tween; true when it is done
        internal bool Step(float dt)
        {
            m_Elapsed += dt;
            return m_Elapsed >= m_Delay && Goto(m_Elapsed - m_Delay);
        }
    }
}

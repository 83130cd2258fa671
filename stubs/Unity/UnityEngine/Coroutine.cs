// Stand-in for Unity's UnityEngine.Coroutine: a running IEnumerator stack stepped once a frame by EngineHost.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        private readonly MonoBehaviour m_Owner;
        private readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        private double m_WaitUntil = double.MinValue;
        private int m_StepFrame = -1;
        private bool m_Done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Stack.Push(routine);
        }

        internal void Stop()
        {
            m_Done = true;
            m_Owner.m_Coroutines.Remove(this);
        }

        /// <summary>Called once a frame: resumes the routine when what it waits on (null, WaitForSeconds) is over.</summary>
        internal void Tick()
        {
            if (!m_Done && m_StepFrame != Time.frameCount && EngineHost.s_Time + 1e-5 >= m_WaitUntil)
            {
                Step();
            }
        }

        internal void Step()
        {
            m_StepFrame = Time.frameCount;
            m_WaitUntil = double.MinValue;
            while (!m_Done)
            {
                if (m_Stack.Count == 0)
                {
                    Stop();
                    return;
                }
                IEnumerator top = m_Stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Stop();
                    return;
                }
                if (!more)
                {
                    m_Stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    m_Stack.Push(nested);
                    continue;
                }
                if (current is WaitForSeconds w)
                {
                    m_WaitUntil = EngineHost.s_Time + w.m_Seconds;
                }
                // Any other yielded value resumes next frame; Unity waits for an AsyncOperation to
                // finish and WaitForEndOfFrame until frame end.
                return;
            }
        }
    }
}

// Stand-in for Unity's UnityEngine.WaitUntil: a coroutine waits until the predicate is true (checked once a frame).
using System;

namespace UnityEngine
{
    public sealed class WaitUntil : YieldInstruction
    {
        internal readonly Func<bool> m_Predicate;

        public WaitUntil(Func<bool> predicate)
        {
            m_Predicate = predicate;
        }
    }
}

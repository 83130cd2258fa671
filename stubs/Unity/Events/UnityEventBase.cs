// Stand-in for Unity's UnityEngine.Events.UnityEventBase: a plain list of listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public abstract class UnityEventBase
    {
        protected readonly List<Delegate> m_Listeners = new List<Delegate>();

        public void RemoveAllListeners()
        {
            m_Listeners.Clear();
        }

        // Listeners present when Invoke starts, so a listener may add or remove others
        protected Delegate[] Snapshot()
        {
            return m_Listeners.ToArray();
        }
    }
}

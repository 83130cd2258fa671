using System;
using System.Collections.Generic;

namespace Ixberex
{
    /// <summary>
    /// Synchronous events keyed on (enum type, value), so enums may share numbers.
    /// A handler registered twice fires twice; Send works on a copy, so handlers may
    /// register or unregister during it.
    /// </summary>
    public class EventSystem : TSingleton<EventSystem>
    {
        private Dictionary<(Type, int), List<OnEvent>> m_Handlers = new Dictionary<(Type, int), List<OnEvent>>();

        public void Register<T>(T key, OnEvent fn) where T : IConvertible
        {
            var k = Key(key);
            List<OnEvent> list;
            if (!m_Handlers.TryGetValue(k, out list))
            {
                list = new List<OnEvent>();
                m_Handlers.Add(k, list);
            }
            list.Add(fn);
        }

        // Removes one registration of fn.
        public void UnRegister<T>(T key, OnEvent fn) where T : IConvertible
        {
            List<OnEvent> list;
            if (m_Handlers.TryGetValue(Key(key), out list))
            {
                list.Remove(fn);
            }
        }

        public void Send<T>(T key, params object[] args) where T : IConvertible
        {
            List<OnEvent> list;
            if (!m_Handlers.TryGetValue(Key(key), out list))
            {
                return;
            }
            int k = key.ToInt32(null);
            foreach (var fn in list.ToArray())
            {
                fn(k, args);
            }
        }

        private static (Type, int) Key<T>(T key) where T : IConvertible
        {
            return (typeof(T), key.ToInt32(null));
        }
    }
}

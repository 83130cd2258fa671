// Stand-in for Unity's UnityEngine.Events.UnityEvent<T0>: listeners taking one argument.
namespace UnityEngine.Events
{
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            m_Listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> a in Snapshot())
            {
                a(arg0);
            }
        }
    }
}

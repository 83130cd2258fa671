// Stand-in for Unity's UnityEngine.WaitForSeconds: a coroutine waits this much scaled game time.
namespace UnityEngine
{
    public sealed class WaitForSeconds
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }
}

// Stand-in for Unity's UnityEngine.WaitForSecondsRealtime: a coroutine waits this much unscaled game time.
namespace UnityEngine
{
    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float m_Seconds;

        public WaitForSecondsRealtime(float seconds)
        {
            m_Seconds = seconds;
        }
    }
}

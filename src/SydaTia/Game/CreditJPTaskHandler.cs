using System;

namespace SydaTia.Game
{
    /// <summary>
    /// The wait between two ads of an ad-gated jackpot task.
    /// </summary>
    public class CreditJPTaskHandler
    {
        const int AD_INTERVAL = 60;

        // Unix seconds when the next ad may be watched.
        public long m_NextTime;

        public bool m_CanContiune => Now() >= m_NextTime;

        public void StartWait()
        {
            m_NextTime = Now() + AD_INTERVAL;
        }

        // mm:ss left.
        public string GetRemainTimeStr()
        {
            long left = Math.Max(0, m_NextTime - Now());
            return $"{left / 60:00}:{left % 60:00}";
        }

        static long Now()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }
    }
}

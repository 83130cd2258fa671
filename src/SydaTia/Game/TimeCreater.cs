/*
 * Calls Create periodically from an externally driven Tick, each interval being the base time with
 * up to 5 percent random jitter either way. Init, also run by the constructor, sets the base and
 * arms the countdown. Subclasses override Create.
 */
using UnityEngine;
using Ixberex;
namespace SydaTia.Game
{
    public class TimeCreater
    {
        public TimeCreater(float time)
        {
            Init(time);
        }
        float m_BaseTime;
        float m_CalcTimer;
        public void Init(float time)
        {
            m_BaseTime = time;
            Reset();
            isInit = true;
        }
        bool isInit;
        public void Tick(float dt)
        {
            if (!isInit)
                return;
            // The countdown runs only while m_CalcTimer is positive. Reaching zero re-arms it
            // before calling Create, so the cycle repeats indefinitely.
            if (m_CalcTimer > 0)
            {
                m_CalcTimer -= dt;
                if (m_CalcTimer <= 0)
                {
                    Reset();
                    Create();
                }
            }
        }

        public void Reset()
        {
            // With a base of 10, the next interval is drawn from about 9.5 to 10.5.
            m_CalcTimer = m_BaseTime + RandomHelper.Range(-m_BaseTime * 0.05f, m_BaseTime * 0.05f);
        }

        public void ResetCreateTime(float time)
        {
            // Changes only the base; the running countdown keeps its value until the next Reset.
            m_BaseTime = time;
        }

        public void Alloe()
        {
            // Alloe cuts the current countdown to 0.1, so Create fires on the first Tick calls
            // that together cover that time.
            m_CalcTimer = 0.1f;
        }

        public virtual void Create()
        {
        }
    }
}

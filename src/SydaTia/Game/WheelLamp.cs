/*
 * Blinks one lamp: Shine(true) starts a repeating timer at a 0.2 second interval whose callback
 * shows or hides m_Go, and Shine(false) cancels the timer whose id was last stored.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    /// <summary>
    /// 闪光点
    /// </summary>
    public class WheelLamp : MonoBehaviour
    {
        [SerializeField] private GameObject m_Go;
        private int m_Timer;

        public void Shine(bool show)
        {
            if (show)
            {
                m_Timer = Timer.S.Post2Scale(i =>
                {
                    // Tracing the two branches, m_Go flips state when the callback argument is odd
                    // and keeps its state when it is even.
                    if (m_Go.activeSelf)
                    {
                        m_Go.SetActive(i % 2 == 0);
                    }
                    else
                    {
                        m_Go.SetActive(i % 2 != 0);
                    }
                }, 0.2f, -1);
            }
            else
            {
                // A stored id of 0 or less is treated as no timer, so nothing is cancelled.
                if (m_Timer>0)
                {
                    Timer.S.Cancel(m_Timer);
                }
            }
            
        }
    }
}

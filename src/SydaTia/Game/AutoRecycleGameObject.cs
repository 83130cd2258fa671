/*
 * Returns its GameObject to GameObjectPoolMgr a set delay after each enable. OnEnable and every
 * write to delayTime restart a single scaled-time timer whose id is kept in m_Timer. When it
 * fires, OnTimerTick cancels the timer and recycles the object, and OnDisable cancels any timer
 * still pending.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class AutoRecycleGameObject : MonoBehaviour
    {
        public float delayTime
        {
            get { return m_DelayTime; }
            set
            {
                m_DelayTime = value;
                StartTimer();
            }
        }

        [SerializeField] float m_DelayTime = 1.0f;
        private int m_Timer = -1;

        #region MonoBehaviour
        private void OnEnable()
        {
            StartTimer();
        }

        void StartTimer()
        {
            // A timer that is still running is dropped first, so changing delayTime restarts the
            // countdown instead of adding a second one.
            if (m_Timer > 0)
            {
                CancelTimer();
            }

            m_Timer = Timer.S.Post2Scale(OnTimerTick, m_DelayTime);
        }

        private void OnTimerTick(int tick)
        {
            CancelTimer();
            GameObjectPoolMgr.S.Recycle(this.gameObject);
        }

        private void OnDisable()
        {
            CancelTimer();
        }
        #endregion

        private void CancelTimer()
        {
            // Once the application is quitting, Timer is left untouched and m_Timer keeps its id.
            if (MonoSingleton.isApplicationQuit) return;

            if (m_Timer > 0)
            {
                Timer.S.Cancel(m_Timer);
                m_Timer = -1;
            }
        }
    }
}

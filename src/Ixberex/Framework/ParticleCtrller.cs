using System;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// On a pooled effect: when its particles are done (after the longest delay plus duration or
    /// lifetime of its ParticleSystems, 1 s when it has none) it goes back to GameObjectPoolMgr
    /// and overCallback runs once. SetMaxTimeUseless suspends that until ResetMaxTimeUseful.
    /// </summary>
    public class ParticleCtrller : MonoBehaviour
    {
        public Action overCallback;

        private float m_MaxTime;
        private float m_Time;
        private bool m_MaxTimeUseless;

        private void OnEnable()
        {
            m_Time = 0;
            m_MaxTimeUseless = false;
            m_MaxTime = 0;
            foreach (var ps in GetComponentsInChildren<ParticleSystem>())
            {
                var main = ps.main;
                m_MaxTime = Mathf.Max(m_MaxTime, main.startDelayMultiplier + Mathf.Max(main.duration, main.startLifetimeMultiplier));
            }
            if (m_MaxTime <= 0)
            {
                m_MaxTime = 1f;
            }
        }

        private void Update()
        {
            if (m_MaxTimeUseless)
            {
                return;
            }
            m_Time += Time.deltaTime;
            if (m_Time >= m_MaxTime)
            {
                var cb = overCallback;
                overCallback = null;
                GameObjectPoolMgr.S.Recycle(gameObject);
                cb?.Invoke();
            }
        }

        public void SetMaxTimeUseless()
        {
            m_MaxTimeUseless = true;
        }

        // Expiry counts again, from now.
        public void ResetMaxTimeUseful()
        {
            m_MaxTimeUseless = false;
            m_Time = 0;
        }
    }
}

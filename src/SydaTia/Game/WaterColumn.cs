/*
 * Plays a water spout Spine animation in cycles and moves its collider to follow the visible
 * water. Start runs Appear and schedules it again through the shared Timer. Each Appear plays the
 * rising animation and switches to Idle when that completes; a second timer then sets Disappear.
 * Update reads m_CurState each frame to place or disable the collider, and OnDestroy cancels both
 * timers.
 */
using Ixberex;
using Spine.Unity;
using System;
using UnityEngine;

namespace SydaTia.Game
{
    public class WaterColumn : LevelUnit
    {
        [SerializeField]
        private SkeletonAnimation m_SkeletonAnimation = null;
        [SerializeField]
        private Collider2D m_Collider = null;
        public WaterColumnState m_CurState;

        const string ANIM_APPEAR = "appear";
        const string ANIM_DISAPPEAR = "disappear";
        const string ANIM_IDLE = "idle";

        /// <summary>
        /// Timer ids, where 0 means none is pending; a pending one is cancelled before a new one is
        /// stored, so at most one of each is pending.
        /// </summary>
        private int waterTimer = 0;
        private int idleTimer = 0;

        private float offsetY = 0;

        /// <summary>
        /// Time.time at the last Appear; ShakeY measures the rise from it.
        /// </summary>
        private float startTime = 0f;

        private float m_Time = 0f;

        void Start()
        {
            Appear();
            if (waterTimer > 0)
                Timer.S.Cancel(waterTimer);
            waterTimer = Timer.S.Post2Scale((i) => { Appear(); }, 10, -1);
        }

        
        public void Appear()
        {
            m_CurState = WaterColumnState.Appear;
            startTime = Time.time;
            m_SkeletonAnimation.PlayAnim(ANIM_APPEAR, true, () =>
            {
                m_CurState = WaterColumnState.Idle;
                m_SkeletonAnimation.PlayAnim(ANIM_IDLE, true, null);
            });
          
            if (idleTimer > 0)
                Timer.S.Cancel(idleTimer);
            idleTimer = Timer.S.Post2Scale((i) => {
                // Runs once the timer delay of 2 has passed, whether or not the appear animation
                // has finished.
                m_CurState = WaterColumnState.Disappear;
                m_SkeletonAnimation.PlayAnim(ANIM_DISAPPEAR, false, null);
            } , 2);
        }

        void ShakeY (float start,float end)
        {
            // Mathf.Lerp clamps its factor to 0..1, so with elapsed * 6 the offset rises from
            // start to end in about 0.17 s and then holds. From -2 to 1.85, at 0.083 s it is about
            // -0.08.
            offsetY = Mathf.Lerp(start, end, (Time.time - startTime) * 6f);
            m_Collider.offset = new Vector2(0, offsetY);
        }

        void SinY()
        {
            // Oscillates around 1.6 with amplitude 0.25, so between 1.35 and 1.85, where 1.85 is
            // where the rise ends; 15.7 rad/s gives a period of about 0.4 s.
            offsetY = (float)(0.25f*Math.Sin(Time.time * 15.7f - 0.6f)) + 1.85f - 0.25f;
            m_Collider.offset = new Vector2(0, offsetY);
        }
        public void Update()
        {
            if (m_CurState == WaterColumnState.None) return;
            if (m_CurState == WaterColumnState.Appear)
            {
                ShakeY(-2f, 1.85f);
            }
            if (m_CurState == WaterColumnState.Idle)
            {
                SinY();
            }
            if (m_CurState == WaterColumnState.Disappear)
            {
                // Returning skips the re-enable below, so the collider stays off until the next
                // Appear changes the state.
                m_Collider.enabled = false;
                return;
            }
            if (!m_Collider.enabled)
            m_Collider.enabled = true;
        }
        void OnDestroy()
        {
            m_CurState = WaterColumnState.None;
            // The null check covers teardown when the Timer instance no longer exists.
            if (waterTimer > 0 && Timer.S != null)
                Timer.S.Cancel(waterTimer);
            if (idleTimer > 0 && Timer.S != null)
                Timer.S.Cancel(idleTimer);
        }
    }
}

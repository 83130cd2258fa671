/*
 * Ball whose Spine animation idles once set up and explodes when cleared, after which it is
 * recycled.
 */
using System;
using UnityEngine;
using Ixberex;
using Spine.Unity;
namespace SydaTia.Game
{
    /// <summary>
    /// 功能球
    /// </summary>
    public class FunctionBall : BallBase
    {
        [SerializeField] private SkeletonAnimation m_Anim = null;
       
        public float myRadius = 0.65f;
        public override void SpecialInit()
        {
            if (m_Anim == null)
            {
                return;
            }
            
            m_Anim.PlayAnim("idle", true);
            // Widens the radius from the base 0.365 to myRadius, 0.65 unless set in the inspector.
            m_Radius = myRadius;
        }
        public override void SpecialKill(Action onComplete)
        {
            if (m_Anim == null)
            {
                return;
            }

            // Resets the skeleton so the bomb clip starts from its setup pose; recycling waits for
            // that clip to end.
            m_Anim.skeleton.SetToSetupPose();
            EffectControl.S.PlayFunctionEff((int) ballType, transform.position);
            m_Anim.PlayAnim("bomb", false, () =>
            {
                BallGameMgr.S.RecycleBall(this);
            });
            
        }
    }
}

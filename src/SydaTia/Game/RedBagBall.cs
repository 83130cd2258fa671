/*
 * Ball whose Spine animation plays an appear clip once and then loops idle when SpecialInit runs,
 * as it does through ChangeStrategy.
 */
using UnityEngine;
using Ixberex;
using Spine.Unity;
namespace SydaTia.Game
{
    /// <summary>
    /// red bag ball
    /// </summary>
    public class RedBagBall : BallBase
    {
        [SerializeField] private SkeletonAnimation m_Anim = null;
        public override void SpecialInit()
        {
            if (m_Anim == null)
            {
                return;
            }
            // The idle loop starts from the completion callback, so it always follows the appear
            // clip.
            m_Anim.PlayAnim("appear", false, () =>
            {
                m_Anim.PlayAnim("idle", true);
            });
        }
        public override void SpecialKill(System.Action onComplete)
        {
            if (m_Anim == null)
            {
                return;
            }

            
        }
    }
}

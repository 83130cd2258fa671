/*
 * Obstacle ball that cracks on its first clear and is removed on the second.
 */
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// ice box
    /// </summary>
    public class IceBox : BallBase
    {
        int life = 2;
        public override void SpecialInit()
        {
            m_Sprite.sprite = SpriteControl.S.GetBallSprite("Ball_IceBox");
            m_BallType = BallType.IceBox;
            // Every box set up this way, new or reused, takes two hits.
            life = 2;
            m_Radius = 0.4f;
        }

        public override void SpecialKill(System.Action onComplete)
        {
            // Clearing m_IsKilled lets the next Kill reach here again. Going from life 2 to 1
            // shows the cracked sprite; going from 1 to 0 marks the box killed and recycles it
            // through BasicKill.
            life--;
            m_IsKilled = false;
            
            if (life <  2)
            {
                 m_Sprite.sprite = SpriteControl.S.GetBallSprite("Ball_IceBreak");
            }
            
            if (life <= 0)
            {
                m_IsKilled = true;
                BasicKill();
            }
        }
    }
}

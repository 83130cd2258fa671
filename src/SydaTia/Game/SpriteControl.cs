/*
 * Loads sprites from Resources under Sprite/ by joining a prefix and a value into a name. Each
 * typed getter passes that name to the string overload of GetBallSprite.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    /// <summary>
    /// Game sprites by name from Resources/Sprite.
    /// </summary>
    public class SpriteControl : TSingleton<SpriteControl>
    {
        const string SPRITE_PATH = "Sprite/";

        public void Init()
        {
        }

        public Sprite GetBallSprite(BallType type)
        {
            // The enum member's name is used, so BallType.RedBall loads Sprite/Ball_RedBall.
            return GetBallSprite("Ball_" + type);
        }

        public Sprite GetBallSprite(string spriteName)
        {
            // Resources.Load returns null when no sprite exists at the path, and the callers pass
            // that null on.
            return Resources.Load<Sprite>(SPRITE_PATH + spriteName);
        }

        public Sprite GetLockSprite(BallType type)
        {
            return GetBallSprite("Lock_" + type);
        }

        public Sprite GetLevelSprite(int level)
        {
            // Level 3 loads Sprite/Level_3.
            return GetBallSprite("Level_" + level);
        }

        public Sprite GetWithdrawItemTogSprite(bool enable)
        {
            return GetBallSprite(enable ? "WithdrawTog_On" : "WithdrawTog_Off");
        }

        public Sprite GetWithdrawConditionIconSprite(bool done)
        {
            return GetBallSprite(done ? "WithdrawCondition_Done" : "WithdrawCondition_Undone");
        }
    }
}

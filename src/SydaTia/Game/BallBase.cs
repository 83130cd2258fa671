/*
 * Manages one pooled ball. RegisterBall resets its state for reuse, SetBall picks the type and
 * sprite, and ChangeStrategy switches the clearing behaviour and runs the subclass hook
 * SpecialInit. Kill is the single entry point for clearing. It guards against a second clear and
 * chooses BasicKill or the overridable SpecialKill by strategy and type. When needSave is set, it
 * also records the clear and sends target animation events through the game manager and event
 * system. BasicKill plays an effect and hands the ball back to the manager for recycling.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// balls
    /// </summary>
    public class BallBase : MonoBehaviour
    {
        [SerializeField] protected SpriteRenderer m_Sprite = null;
        [SerializeField] protected Collider2D m_Collider = null;

        protected BallType m_BallType;
        private MatchStrategy m_Strategy = MatchStrategy.Normal;
        /// <summary>
        /// Default collision radius; subclasses replace it in SpecialInit (IceBox uses 0.4,
        /// FunctionBall its myRadius).
        /// </summary>
        protected float m_Radius = 0.365f;

        [SerializeField]
        private int m_SerializedID;

        /// <summary>
        /// Set by Kill so a ball is cleared at most once; IceBox clears it again between hits.
        /// </summary>
        protected bool m_IsKilled = false;

        public BallType ballType
        {
            get { return m_BallType; }
        }

        public MatchStrategy strategy
        {
            get { return m_Strategy; }
        }

        public float radius
        {
            get { return m_Radius; }
        }

        public int serializedID
        {
            get { return m_SerializedID; }
        }

        public bool isKilled
        {
            get { return m_IsKilled; }
        }
        #region simple component

        /// <summary>
        /// 使用前初始化
        /// </summary>
        /// <param name="id">唯一ID</param>
        /// <param name="type">类型</param>
        public void RegisterBall(int id, BallType type)
        {
            // Pooled balls are reused, so per-use state is reset here; the sprite is not changed
            // here, SetBall does that.
            m_IsKilled = false;
            m_Strategy = MatchStrategy.Normal;
            m_SerializedID = id;
            m_BallType = type;
            // Unfreezes the position in case an earlier use disabled the body.
            EnableRigibody(true);
			
        }

        public void SetBall(BallType type)
        {
            m_BallType = type;
            m_Sprite.sprite = SpriteControl.S.GetBallSprite(type);
        }

        public void ChangeStrategy(MatchStrategy method)
        {
            m_Strategy = method;
            // Lets the subclass set its sprite, radius or animation for the new strategy.
            SpecialInit();
        }
        #endregion

        #region complicate component
        /// <summary>
        /// 播放清除特效（由自身发出）
        /// </summary>
        /// <param name="needSave">是否记录</param>
        public void Kill(bool needSave = true)
        {
            // Repeated calls stop here, so a clear is counted, sounded and animated once per kill.
            if (m_IsKilled)
            {
                return;
            }
            m_IsKilled = true;
            // Normal, UnClickAble and RedBag balls clear at once through BasicKill unless they are
            // an IceBox; every other strategy goes to the subclass's SpecialKill.
            if (m_Strategy == MatchStrategy.Normal || m_Strategy == MatchStrategy.UnClickAble ||
                m_Strategy == MatchStrategy.RedBag)
            {
                // the ice box `s kill method is special, it is cleared through SpecialKill.
                if (ballType == BallType.IceBox)
                {
                    SpecialKill(null);
                }
                else
                {
                    BasicKill();
                }

            }
            else
            {
                SpecialKill(null);
            }

            if (needSave)
            {
                // Only types numbered above 100 play a clear sound, chosen by GetAudioByType.
                if ((int) ballType > 100)
                {
                    AudioMgr.S.PlaySoundShoot(GetAudioByType(m_BallType));
                }
                DataClassHandler<GameData>.data.levelData.SaveBallClearInfo(m_BallType, 1);
                
                bool isBallLockingLevel;
                List<LevelTargetInfo> curList = BallGameMgr.S.GetCurFloorTar(out isBallLockingLevel);
                // On a ball-locking floor only the first target counts: a matching ball sends an
                // event to fly from its position to the lock object in the scene.
                if (isBallLockingLevel && curList != null && curList.Count > 0)
                {
                    if (curList[0].type == (int) ballType &&
                        BallGameMgr.S.GetCurLockInScene() != null)
                    {
                        EventSystem.S.Send(EventID.OnShowBallFlyAnim, ballType, transform.position,
                            BallGameMgr.S.GetCurLockInScene().goLock.transform.position);
                    }
                }

                bool isLevel;
                List<LevelTargetInfo> curLevelTargetLists = BallGameMgr.S.GetCurLevelTar(out isLevel);
                if (isLevel && curLevelTargetLists!= null && curLevelTargetLists.Count > 0)
                {
                    for (int i = 0; i < curLevelTargetLists.Count; i++)
                    {
                        // A target animates while its required count minus the clear count, read
                        // after the save above, is at least 0; with a count of 10, a recorded 10
                        // gives 0 and animates, while 11 gives -1 and does not. Each matching
                        // target index gets its own event.
                        if (curLevelTargetLists[i].type  == (int)ballType && ( curLevelTargetLists[i].count   - DataClassHandler<GameData>.data.levelData.GetLevelBallCount(ballType) ) > -1)
                        {
                            EventSystem.S.Send(EventID.OnShowTargetBallAnim, ballType, transform.position, i );
                        }
                    }
                }
            }
        }

        public void BasicKill()
        {
            // Types 0 to 4 pass their own number as the effect index; higher types share effect 1.
            if ((int) ballType > 4)
            {
                EffectControl.S.PlayClearEff(transform.position, 1);
            }
            else
            {

                EffectControl.S.PlayClearEff((int)ballType,transform.position);

            }

            // Hands the ball back to the manager's pool, so it is registered again before reuse.
            BallGameMgr.S.RecycleBall(this);
        }
      
      



        /// <summary>
        /// 特殊球消除方式
        /// </summary>
        /// <param name="onComplete">完成消除后的回调(执行消除逻辑)</param>
        public virtual void SpecialKill(Action onComplete)
        {

        }

        public virtual void SpecialInit()
        { }
        #endregion
        /// <summary>
        /// Types without a special sound fall back to the generic clear sound.
        /// </summary>
        private string GetAudioByType(BallType type)
        {
            switch (type)
            {
                case BallType.HorizentalBall:
                    return AudioID.HORIZEN;
                case BallType.CrossBall:
                    return AudioID.CROSS;
                case BallType.CircleBall:
                    return AudioID.CIRCLE;
                case BallType.IceBox:
                    return AudioID.ICE_BREAK;
                default:
                    return AudioID.CLEAR;
            }
        }

        public void EnableRigibody(bool enable)
        {
            if (transform.GetComponent<Rigidbody2D>() != null)
            { 
                // When enabled, types 100 and above keep rotation frozen and lower types move
                // freely; when disabled, position is frozen. A ball without a Rigidbody2D is left
                // as is.
                transform.GetComponent<Rigidbody2D>().constraints = enable ? ((int)ballType >= 100 ? RigidbodyConstraints2D.FreezeRotation : RigidbodyConstraints2D.None) : RigidbodyConstraints2D.FreezePosition;
            }
           
        }
    }
}

/*
 * Drives a lock hung on a chain of hinge-linked pieces and shows how many target balls remain
 * before it opens. Start records each link's local position. InitLock sets the lock sprite and
 * target, shows the count and subscribes to the ball-fly event. OnNumChange then recomputes the
 * remaining count from the floor ball count in the game data. UnLockRing lets the chain fall, and
 * LockRing puts it back using the positions Start saved.
 */
using DG.Tweening;
using Ixberex;
using System.Collections.Generic;
using UnityEngine;

namespace SydaTia.Game
{
    public class LockAndRing : LevelUnit
    {
        [SerializeField]
        GameObject[] m_HingeJoints;
        [SerializeField]
        GameObject m_GoLock;
        /// <summary>
        /// Filled in Start in the same order as m_HingeJoints; LockRing indexes both with one
        /// counter, so the array must keep its size after Start.
        /// </summary>
        List<Vector3> m_InitPos;

        int m_TarNum;
        BallType m_TarType;

        /// <summary>
        /// Once true, event updates no longer change the shown number.
        /// </summary>
        bool isUnLock = false;

        public GameObject goLock
        {
            get
            {
                return m_GoLock;
            }
        }

        void Start()
        {
            m_InitPos = new List<Vector3>();
            foreach (var item in m_HingeJoints)
            {
                m_InitPos.Add(item.transform.localPosition);
            }
        }
        /// <summary>
        /// 初始化锁
        /// </summary>
        public void InitLock(BallType targetType, int num)
        {
            // Target type and count are set only when the lock has a SpriteRenderer. The event is
            // registered either way, once, and UnLockRing or OnDestroy removes it.
            if (m_GoLock.GetComponent<SpriteRenderer>())
            {
                m_GoLock.GetComponent<SpriteRenderer>().sprite = SpriteControl.S.GetLockSprite(targetType);
                m_TarType = targetType;
                m_TarNum = num;
                if (!isUnLock)
                {
                    SetNum(m_TarNum);
                }              
            }

            EventSystem.S.UnRegister<EventID>(EventID.OnBallFlyAnimFinish, OnNumChange);
            EventSystem.S.Register<EventID>(EventID.OnBallFlyAnimFinish, OnNumChange);
        }

        void OnDestroy()
        {
            EventSystem.S.UnRegister<EventID>(EventID.OnBallFlyAnimFinish, OnNumChange);
        }

        /// <summary>
        /// 解锁
        /// </summary>
        public void UnLockRing()
        {
            EventSystem.S.UnRegister<EventID>(EventID.OnBallFlyAnimFinish, OnNumChange);
            isUnLock = true;

            // Freeing the lock's hinge and making the last link dynamic lets physics drop the
            // chain; the colliders are switched off so the falling links touch nothing.
            m_GoLock.GetComponent<HingeJoint2D>().enabled = false;
            // Takes the last element, so m_HingeJoints must not be empty.
            m_HingeJoints[m_HingeJoints.Length - 1].GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;

            for (int i = 0; i < m_HingeJoints.Length; i++)
            {
                if (m_HingeJoints[i].GetComponent<Collider2D>()!=null)
                {
                    m_HingeJoints[i].GetComponent<Collider2D>().enabled = false;
                }
                
            }

            // An open lock shows 0.
            SetNum(0);
        }

        public void LockRing()
        {
            // Restores the hinge, the kinematic last link, the link positions, the colliders and the
            // locked state; InitLock registers the event again.
            isUnLock = false;
            m_GoLock.GetComponent<HingeJoint2D>().enabled = true;
            m_HingeJoints[m_HingeJoints.Length - 1].GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;

            for (int i = 0; i < m_HingeJoints.Length; i++)
            {
                // Needs Start to have run first; before that m_InitPos is null and this throws.
                m_HingeJoints[i].transform.localPosition = m_InitPos[i];
                if (m_HingeJoints[i].GetComponent<Collider2D>() != null)
                {
                    m_HingeJoints[i].GetComponent<Collider2D>().enabled = true;
                }
            }
        }

        /// <summary>
        /// 设置上锁的数字
        /// </summary>
        public void SetNum(int num)
        {
            if (m_GoLock != null)
            {
                // DOKill stops a running punch so rapid updates restart the shake instead of
                // stacking tweens. The punch is 30 degrees on Z over 0.2 s, with vibrato 10 and
                // elasticity 1.
                goLock.transform.DOKill();
                goLock.transform.DOPunchRotation(new Vector3(0, 0, 30), 0.2f, 10, 1);
                m_GoLock.GetComponent<SceneNum>().SetNum(num);
            }
        }

        /// <summary>
        /// Ignores the event key and parameters and reads the count from the game data.
        /// </summary>
        private void OnNumChange(int key, params object[] param)
        {
            if (!isUnLock)
            {
                // Remaining count: with a target of 5 and 3 balls of that type counted on the
                // floor, the lock shows 2.
                SetNum(m_TarNum - DataClassHandler<GameData>.data.levelData.GetFloorBallCount(m_TarType));
            }        
        }

    }
}

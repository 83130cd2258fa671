/*
 * Builds balls from per-type object pools and returns them to a shared pool group. Init must run
 * first, because it creates the resource loader and one pool per BallType name, keyed by that
 * name. Each Create method takes a pooled object through BallFactory, stamps it with the next id
 * and its type, then parents and positions it. The shell and function variants also apply a
 * MatchStrategy. RecycleBall hands objects back to the group.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    public class BallSpawnModule
    {
        ResLoader m_Loader;
        GameObjectPoolGroup m_PoolGroup;
        GameObjectPool m_TarPool;

        Dictionary<string,GameObjectPool> m_DicPool = new Dictionary<string, GameObjectPool>();

        /// <summary>
        /// Ids are pre-incremented, so the first ball gets 10001 and the next 10002.
        /// </summary>
        int m_LastBallId = 10000;

        BallFactory m_BallFactory = new BallFactory();

        public void Init()
        {
            m_Loader = ResLoader.Allocate(this.GetType().ToString());
            InitPool();
        }

        //通用创建球
        public BallBase CreateBall(BallType type, Transform parent,Vector3 pos)
        {
            var ball = m_BallFactory.CreateBall(GetPoolByType(type));

            m_LastBallId++;
            ball.RegisterBall(m_LastBallId,type);
            ball.transform.SetParent(parent);
            ball.transform.ResetTrans(1, true);
            ball.transform.localPosition = pos;
            return ball;
        }
        
        //创建子弹
        public BallBase CreateShellBall(BallType type, Transform parent, Vector3 pos ,Vector3 rot, MatchStrategy strategy)
        {
            var ball = m_BallFactory.CreateBall(GetPoolByType(type));

            m_LastBallId++;
            ball.RegisterBall(m_LastBallId,type);
            ball.transform.SetParent(parent);
            ball.transform.ResetTrans(1, true);
            ball.transform.localPosition = pos;
            ball.transform.localEulerAngles = rot;
            ball.ChangeStrategy(strategy);
            return ball;
        }
        
        //创建功能球
        public BallBase CreateFunctionBall(BallType type, Transform parent, Vector3 pos, MatchStrategy strategy)
        {
            var ball = m_BallFactory.CreateBall(GetPoolByType(type));

            m_LastBallId++;
            ball.RegisterBall(m_LastBallId,type);
            ball.transform.SetParent(parent);
            ball.transform.ResetTrans(1, true);
            ball.transform.localPosition = pos;
            ball.ChangeStrategy(strategy);
            return ball;
        }

        public void RecycleBall(BallBase ball)
        {
            // Before Init the group is null, so recycling logs an error and leaves the object as
            // it is.
            if (m_PoolGroup == null)
            {
                Log.e("pool group is null!!");
                return;
            }
            
            m_PoolGroup.Recycle(ball.gameObject);
        }

        private void InitPool()
        {
            string[] names = Enum.GetNames(typeof(BallType));
            // Clearing first lets Init run again without Dictionary.Add throwing on names already
            // present.
            m_DicPool.Clear();
            m_PoolGroup = GameObjectPoolMgr.S.CreatePoolGroup();


            for (int i = 0; i < names.Length; i++)
            {
                // Each prefab is loaded by the enum member's name, so every BallType value needs a
                // resource with the same name.
                GameObject prefab =  m_Loader.LoadSync(names[i]) as GameObject; 
                GameObjectPool pool = GameObjectPoolMgr.S.CreatePool(names[i],prefab,100,30);
    
                m_PoolGroup.AddPool(pool);

                m_DicPool.Add(names[i],pool);
            }
        }

        GameObjectPool GetPoolByType(BallType type)
        {
            // TryGetValue writes null into the shared m_TarPool on a miss, so an unknown type logs
            // an error and passes null to the factory.
            m_DicPool.TryGetValue(Enum.GetName(typeof(BallType), type), out m_TarPool);
            if (m_TarPool != null)
            {
                return m_TarPool;
            }
            else
            {
                Log.e("Couldnot found poolname {0}", Enum.GetName(typeof(BallType), type));
            }

            return m_TarPool;
        }
    }
}

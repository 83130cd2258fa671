using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Named GameObject pools; pooled instances wait, inactive, under this object.
    /// </summary>
    public class GameObjectPoolMgr : TMonoSingleton<GameObjectPoolMgr>
    {
        private Dictionary<string, GameObjectPool> m_Pools = new Dictionary<string, GameObjectPool>();
        private GameObjectPoolGroup m_All = new GameObjectPoolGroup();

        public GameObjectPoolGroup CreatePoolGroup()
        {
            return new GameObjectPoolGroup();
        }

        // maxCount -1: unlimited; initCount instances are made at once. A name given again replaces the old pool.
        public GameObjectPool CreatePool(string name, GameObject prefab, int maxCount = -1, int initCount = 0)
        {
            var pool = new GameObjectPool(prefab, maxCount, initCount, transform);
            m_Pools[name] = pool;
            m_All.AddPool(pool);
            return pool;
        }

        public void AddPool(string name, GameObject prefab, int maxCount, int initCount)
        {
            CreatePool(name, prefab, maxCount, initCount);
        }

        // Null when there is no such pool or it gives nothing.
        public GameObject Allocate(string poolName)
        {
            GameObjectPool pool;
            return m_Pools.TryGetValue(poolName, out pool) ? pool.Allocate() : null;
        }

        // Back to its pool; an object from no pool is only deactivated.
        public void Recycle(GameObject go)
        {
            if (go != null && !m_All.Recycle(go))
            {
                go.SetActive(false);
            }
        }
    }
}

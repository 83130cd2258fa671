using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// A set of pools; Recycle hands an instance back to the pool that made it.
    /// </summary>
    public class GameObjectPoolGroup
    {
        private List<GameObjectPool> m_Pools = new List<GameObjectPool>();

        public void AddPool(GameObjectPool pool)
        {
            m_Pools.Add(pool);
        }

        // False when no pool of the group owns go.
        public bool Recycle(GameObject go)
        {
            foreach (var pool in m_Pools)
            {
                if (pool.Owns(go))
                {
                    pool.Recycle(go);
                    return true;
                }
            }
            return false;
        }
    }
}

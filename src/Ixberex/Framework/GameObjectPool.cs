using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Instances of one prefab. Allocate gives an active instance, reusing recycled ones first,
    /// or null when there is no prefab or maxCount (-1: unlimited) instances are out.
    /// Recycle deactivates the instance and keeps it under the pool root.
    /// </summary>
    public class GameObjectPool
    {
        private GameObject m_Prefab;
        private int m_MaxCount;
        private Transform m_Root;
        private HashSet<GameObject> m_All = new HashSet<GameObject>();
        private Stack<GameObject> m_Free = new Stack<GameObject>();

        public GameObjectPool(GameObject prefab, int maxCount, int initCount, Transform root)
        {
            m_Prefab = prefab;
            m_MaxCount = maxCount;
            m_Root = root;
            for (int i = 0; i < initCount && m_Prefab != null; i++)
            {
                Recycle(Create());
            }
        }

        public bool Owns(GameObject go)
        {
            return go != null && m_All.Contains(go);
        }

        public GameObject Allocate()
        {
            while (m_Free.Count > 0)
            {
                var go = m_Free.Pop();
                // Skips instances destroyed while recycled.
                if (go != null)
                {
                    go.SetActive(true);
                    return go;
                }
                m_All.Remove(go);
            }
            if (m_Prefab == null || (m_MaxCount >= 0 && m_All.Count >= m_MaxCount))
            {
                return null;
            }
            var inst = Create();
            inst.SetActive(true);
            return inst;
        }

        public void Recycle(GameObject go)
        {
            if (go == null || m_Free.Contains(go))
            {
                return;
            }
            go.SetActive(false);
            go.transform.SetParent(m_Root);
            m_All.Add(go);
            m_Free.Push(go);
        }

        private GameObject Create()
        {
            var go = Object.Instantiate(m_Prefab, m_Root);
            go.name = m_Prefab.name;
            m_All.Add(go);
            return go;
        }
    }
}

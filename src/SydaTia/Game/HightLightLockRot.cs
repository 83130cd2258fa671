/*
 * Each frame, keeps this object at its starting world offset from parent and freezes its world
 * rotation. It follows the parent's movement but not its turning. parent must be assigned before
 * Start.
 */
using UnityEngine;
using Ixberex;
namespace SydaTia.Game
{
    public class HightLightLockRot:MonoBehaviour
    {
        public Transform parent;
        Vector3 m_StartPosOff;
        Vector3 m_StartRot;
        void Start()
        {
            m_StartPosOff = transform.position - parent.position;
            m_StartRot = transform.eulerAngles;
        }
        void Update()
        {
            transform.position = parent.position+ m_StartPosOff;
            transform.eulerAngles = m_StartRot;
        }
    }
}

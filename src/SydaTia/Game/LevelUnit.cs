/*
 * Base component for placed level pieces; SetTranInfo applies parsed local position, Euler
 * rotation and a uniform scale.
 */
using UnityEngine;

namespace SydaTia.Game
{
    public class LevelUnit : MonoBehaviour
    {
        public LevelObjType type;

        public void SetTranInfo(Vector3 pos, Vector3 rot, float scale)
        {
            transform.localPosition = pos;
            transform.localScale = Vector3.one * scale;
            transform.localEulerAngles = rot;
        }

    }
}

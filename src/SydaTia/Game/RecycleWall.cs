/*
 * Recycles any ball that enters this object's 2D trigger through BallGameMgr, and ignores other
 * colliders.
 */
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    public class RecycleWall : MonoBehaviour
    {
        void OnTriggerEnter2D(Collider2D other)
        {
            if (other.GetComponent<BallBase>() != null)
            {
                BallGameMgr.S.RecycleBall(other.GetComponent<BallBase>());
            }
        }
    }
}

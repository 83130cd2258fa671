/*
 * Tweens its object to a target position, over 0.8 seconds by default.
 */
using DG.Tweening;
using UnityEngine;

namespace SydaTia.Game
{
    public class EffectAnim : MonoBehaviour
    {


        public void ShowAnim(Vector3 to,float time = 0.8f)
        {
            transform.DOMove(to, time);
        }
    }
}

// Stand-in for DOTween Pro's DG.Tweening.DOTweenAnimation: an inspector-made tween; none is set up here, so play and pause do nothing.
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        public void DOPlay()
        {
        }

        public void DOPause()
        {
        }
    }
}

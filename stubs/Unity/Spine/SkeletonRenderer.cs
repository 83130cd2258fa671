// Stand-in for Spine's Spine.Unity.SkeletonRenderer: holds the skeleton, draws nothing.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonRenderer : MonoBehaviour
    {
        public Skeleton skeleton = new Skeleton();
    }
}

// Stand-in for Spine's Spine.Unity.SkeletonAnimation: holds the skeleton, draws nothing; its AnimationState runs on engine time in Update.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public Skeleton skeleton = new Skeleton();
        private AnimationState m_State;

        public AnimationState AnimationState
        {
            get { return m_State ?? (m_State = new AnimationState()); }
        }

        private void Update()
        {
            AnimationState.Update(Time.deltaTime);
        }
    }
}

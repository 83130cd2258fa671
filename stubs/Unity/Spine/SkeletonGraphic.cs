// Stand-in for Spine's Spine.Unity.SkeletonGraphic: a UI skeleton whose AnimationState runs on engine time in Update.
using UnityEngine;
using UnityEngine.UI;

namespace Spine.Unity
{
    public class SkeletonGraphic : Graphic
    {
        private AnimationState m_State;
        private Skeleton m_Skeleton;

        public AnimationState AnimationState
        {
            get { return m_State ?? (m_State = new AnimationState()); }
        }

        public Skeleton Skeleton
        {
            get { return m_Skeleton ?? (m_Skeleton = new Skeleton()); }
        }

        private void Update()
        {
            AnimationState.Update(Time.deltaTime);
        }
    }
}

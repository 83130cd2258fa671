// Stand-in for Spine's Spine.SkeletonData: any animation name is found.
namespace Spine
{
    public class SkeletonData
    {
        public Animation FindAnimation(string animationName)
        {
            return new Animation();
        }
    }
}

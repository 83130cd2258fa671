// Stand-in for Spine's Spine.Skeleton: its data; there are no bones to pose.
namespace Spine
{
    public class Skeleton
    {
        public SkeletonData Data { get; } = new SkeletonData();

        public void SetToSetupPose()
        {
        }
    }
}

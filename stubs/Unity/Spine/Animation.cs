// Stand-in for Spine's Spine.Animation: a duration (1 second for every animation here).
namespace Spine
{
    public class Animation
    {
        public float Duration
        {
            get { return 1f; }
        }
    }
}

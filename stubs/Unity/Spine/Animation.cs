// Stand-in for Spine's Spine.Animation: a name and a duration (1 second for every animation here).
namespace Spine
{
    public class Animation
    {
        public Animation(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public float Duration
        {
            get { return 1f; }
        }
    }
}

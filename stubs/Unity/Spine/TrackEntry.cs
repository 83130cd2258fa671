// Stand-in for Spine's Spine.TrackEntry: one animation playing on a track, with its Complete and End events.
namespace Spine
{
    public class TrackEntry
    {
        internal bool m_Ended;

        internal TrackEntry(Animation animation, bool loop)
        {
            Animation = animation;
            Loop = loop;
        }

        public event AnimationState.TrackEntryDelegate Complete;
        public event AnimationState.TrackEntryDelegate End;

        public Animation Animation { get; }

        public bool Loop { get; set; }

        public float TrackTime { get; set; }

        internal void OnComplete()
        {
            Complete?.Invoke(this);
        }

        internal void OnEnd()
        {
            End?.Invoke(this);
        }
    }
}

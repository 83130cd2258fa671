// Stand-in for Spine's Spine.TrackEntry: one animation playing on a track, with its Complete event.
namespace Spine
{
    public class TrackEntry
    {
        internal readonly Animation m_Animation;
        internal readonly bool m_Loop;
        internal float m_Time;
        internal bool m_Ended;

        internal TrackEntry(Animation animation, bool loop)
        {
            m_Animation = animation;
            m_Loop = loop;
        }

        public event AnimationState.TrackEntryDelegate Complete;

        internal void OnComplete()
        {
            Complete?.Invoke(this);
        }
    }
}

// Stand-in for Spine's Spine.AnimationState: tracks of timed entries; Complete fires at the end of each loop.
using System.Collections.Generic;

namespace Spine
{
    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);

        private readonly Dictionary<int, TrackEntry> m_Tracks = new Dictionary<int, TrackEntry>();

        // The entry on that track ends and the new one starts from 0
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            TrackEntry old;
            if (m_Tracks.TryGetValue(trackIndex, out old))
            {
                old.m_Ended = true;
            }
            TrackEntry e = new TrackEntry(new Animation(), loop);
            m_Tracks[trackIndex] = e;
            return e;
        }

        // Moves every entry by delta seconds (called by the skeleton components each frame)
        internal void Update(float delta)
        {
            foreach (TrackEntry e in new List<TrackEntry>(m_Tracks.Values))
            {
                if (e.m_Ended)
                {
                    continue;
                }
                float d = e.m_Animation.Duration;
                int before = (int)(e.m_Time / d);
                e.m_Time += delta;
                int after = (int)(e.m_Time / d);
                for (int i = before; i < after && !e.m_Ended; i++)
                {
                    e.OnComplete();
                    if (!e.m_Loop)
                    {
                        // A one-shot holds its last frame; it stops here
                        e.m_Ended = true;
                    }
                }
            }
        }
    }
}

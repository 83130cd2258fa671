// Stand-in for Spine's Spine.AnimationState: tracks of timed entries; Complete fires at the end of each loop, End when an entry stops.
using System.Collections.Generic;

namespace Spine
{
    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);

        private readonly Dictionary<int, TrackEntry> m_Tracks = new Dictionary<int, TrackEntry>();

        public event TrackEntryDelegate Complete;
        public event TrackEntryDelegate End;

        // The entry on that track ends and the new one starts from 0
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            TrackEntry old;
            if (m_Tracks.TryGetValue(trackIndex, out old))
            {
                Stop(old);
            }
            TrackEntry e = new TrackEntry(new Animation(animationName), loop);
            m_Tracks[trackIndex] = e;
            return e;
        }

        public TrackEntry GetCurrent(int trackIndex)
        {
            TrackEntry e;
            return m_Tracks.TryGetValue(trackIndex, out e) ? e : null;
        }

        // Moves every entry by delta seconds (called by the skeleton components each frame)
        public void Update(float delta)
        {
            foreach (TrackEntry e in new List<TrackEntry>(m_Tracks.Values))
            {
                if (e.m_Ended)
                {
                    continue;
                }
                float d = e.Animation.Duration;
                int before = (int)(e.TrackTime / d);
                e.TrackTime += delta;
                int after = (int)(e.TrackTime / d);
                for (int i = before; i < after && !e.m_Ended; i++)
                {
                    e.OnComplete();
                    Complete?.Invoke(e);
                    if (!e.Loop)
                    {
                        // A one-shot holds its last frame; it stops here
                        Stop(e);
                    }
                }
            }
        }

        private void Stop(TrackEntry e)
        {
            if (!e.m_Ended)
            {
                e.m_Ended = true;
                e.OnEnd();
                End?.Invoke(e);
            }
        }
    }
}

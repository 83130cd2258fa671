using System;
using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Repeating callbacks on scaled (Post2Scale) or real (Post2Really) time. The first call comes
    /// one interval after posting; the callback gets the 1-based fire count. repeat: 1 once, N
    /// times, -1 until cancelled. Ids are > 0; Cancel is safe at any time, also inside the callback.
    /// </summary>
    public class Timer : TMonoSingleton<Timer>
    {
        private class Item
        {
            public int id;
            public Action<int> fn;
            public float interval;
            public int repeat;
            public bool real;
            public float elapsed;
            public int count;
            public int postFrame;
        }

        private static int m_NextId = 0;
        private List<Item> m_Items = new List<Item>();

        public int Post2Scale(Action<int> fn, float interval, int repeat = 1)
        {
            return Post(fn, interval, repeat, false);
        }

        public int Post2Really(Action<int> fn, float interval, int repeat = 1)
        {
            return Post(fn, interval, repeat, true);
        }

        public void Cancel(int id)
        {
            m_Items.RemoveAll(t => t.id == id);
        }

        private int Post(Action<int> fn, float interval, int repeat, bool real)
        {
            var item = new Item { id = ++m_NextId, fn = fn, interval = interval, repeat = repeat, real = real, postFrame = Time.frameCount };
            m_Items.Add(item);
            return item.id;
        }

        private void Update()
        {
            foreach (var item in m_Items.ToArray())
            {
                // Time of the frame it was posted in does not count.
                if (item.postFrame == Time.frameCount)
                {
                    continue;
                }
                item.elapsed += item.real ? Time.unscaledDeltaTime : Time.deltaTime;
                // Catches up when the interval is shorter than a frame (at most once a frame for 0).
                while (m_Items.Contains(item) && item.elapsed >= item.interval - 0.0001f)
                {
                    item.elapsed = item.interval > 0 ? item.elapsed - item.interval : 0;
                    item.count++;
                    if (item.repeat > 0 && item.count >= item.repeat)
                    {
                        m_Items.Remove(item);
                    }
                    item.fn(item.count);
                    if (item.interval <= 0)
                    {
                        break;
                    }
                }
            }
        }
    }
}

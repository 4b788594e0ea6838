/*
 * Runs callbacks after a delay, optionally repeating, from the singleton's Update. Post queues a
 * TimerItem and returns its id; Update adds each frame's scaled or unscaled delta and fires the
 * item once per whole interval covered. Cancel and the last firing both drop the item and flag it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Repeating callbacks: Post2Scale counts game time (Time.deltaTime), Post2Really unscaled
    /// time. The callback gets how many times it has fired (from 1); repeatCount -1 repeats for
    /// ever. Ids are > 0; Cancel accepts -1 and ids already done.
    /// </summary>
    public class Timer : TMonoSingleton<Timer>
    {
        /// <summary>
        /// One posted timer: elapsed keeps the remainder past the last firing, count the firings so
        /// far.
        /// </summary>
        private class TimerItem
        {
            public int id;
            public Action<int> callback;
            public float interval;
            public int repeatCount;
            public bool isScale;
            public float elapsed;
            public int count;
            public bool isCancel;
        }

        /// <summary>
        /// Static, so ids keep rising across singleton instances.
        /// </summary>
        private static int m_NextID = 1;
        private List<TimerItem> m_Items = new List<TimerItem>();

        public int Post2Scale(Action<int> callback, float interval, int repeatCount = 1)
        {
            return Post(callback, interval, repeatCount, true);
        }

        public int Post2Really(Action<int> callback, float interval, int repeatCount = 1)
        {
            return Post(callback, interval, repeatCount, false);
        }

        public void Cancel(int id)
        {
            // Ids of zero or below, such as the -1 a refused Post returns, match nothing.
            if (id <= 0)
            {
                return;
            }
            for (int i = 0; i < m_Items.Count; ++i)
            {
                if (m_Items[i].id == id)
                {
                    // The flag stops an Update already walking its copy from firing the item
                    // again.
                    m_Items[i].isCancel = true;
                    m_Items.RemoveAt(i);
                    return;
                }
            }
        }

        private int Post(Action<int> callback, float interval, int repeatCount, bool isScale)
        {
            // A null callback or zero repeats is refused; any negative repeatCount repeats
            // forever.
            if (callback == null || repeatCount == 0)
            {
                return -1;
            }

            TimerItem item = new TimerItem();
            item.id = m_NextID++;
            item.callback = callback;
            item.interval = interval;
            item.repeatCount = repeatCount;
            item.isScale = isScale;
            m_Items.Add(item);
            return item.id;
        }

        protected virtual void Update()
        {
            if (m_Items.Count == 0)
            {
                return;
            }

            // Callbacks may post or cancel timers, so walk a copy.
            TimerItem[] items = m_Items.ToArray();
            for (int i = 0; i < items.Length; ++i)
            {
                TimerItem item = items[i];
                if (item.isCancel)
                {
                    continue;
                }

                item.elapsed += item.isScale ? Time.deltaTime : Time.unscaledDeltaTime;
                // Fires once per whole interval: with interval 0.1 and a 0.35 s frame it fires
                // three times and keeps 0.05.
                while (!item.isCancel && item.elapsed >= item.interval)
                {
                    item.elapsed -= item.interval;
                    item.count++;
                    bool isLast = item.repeatCount > 0 && item.count >= item.repeatCount;
                    if (isLast)
                    {
                        // Removed before the callback runs, so the callback can post a new timer.
                        item.isCancel = true;
                        m_Items.Remove(item);
                    }

                    try
                    {
                        item.callback(item.count);
                    }
                    catch (Exception e)
                    {
                        // A throwing callback is logged and does not stop the other timers.
                        Log.e(e);
                    }

                    if (item.interval <= 0)
                    {
                        // A zero interval fires once a frame.
                        item.elapsed = 0;
                        // Subtracting a zero or negative interval never lowers elapsed, so without
                        // the break the loop would not end.
                        break;
                    }
                }
            }
        }
    }
}

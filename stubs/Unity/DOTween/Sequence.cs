// Stand-in for DOTween's Sequence (DG.Tweening): a timeline of nested tweens (Append, Join, Insert). Its own
// ease and loops act on the whole timeline; its play head moves over the nested tweens in order (backwards in
// reverse order), so a nested tween starts (reads its start value) when the head first reaches it, and a
// restarting loop rewinds them all to their starts. It is killed when a nested tween's target is destroyed.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        private readonly List<Tween> m_Tweens = new List<Tween>();
        private float m_LastInsert;
        private float m_Head;

        internal Sequence()
        {
            easeType = Ease.Linear;
            DOTween.Add(this);
        }

        /// <summary>Nests `t` at `atPosition` (plus its own delay); Join uses the position of the last insert.</summary>
        internal void DoInsert(float atPosition, Tween t)
        {
            DOTween.Remove(t);
            t.isSequenced = true;
            if (t.loops < 0)
            {
                t.loops = 1;
            }
            t.sequencedPosition = atPosition + t.delay;
            t.delay = 0f;
            m_LastInsert = t.sequencedPosition;
            duration = Math.Max(duration, t.sequencedPosition + t.fullDuration);
            m_Tweens.Add(t);
        }

        internal void DoAppend(Tween t)
        {
            DoInsert(duration, t);
        }

        internal void DoJoin(Tween t)
        {
            DoInsert(m_LastInsert, t);
        }

        internal override void Apply(float easedFraction)
        {
            float to = duration * Math.Clamp(easedFraction, 0f, 1f);
            if (to >= m_Head)
            {
                for (int i = 0; i < m_Tweens.Count; i++)
                {
                    MoveNested(m_Tweens[i], m_Head, to, to);
                }
            }
            else
            {
                for (int i = m_Tweens.Count - 1; i >= 0; i--)
                {
                    MoveNested(m_Tweens[i], to, m_Head, to);
                }
            }
            m_Head = to;
        }

        // Moves a nested tween whose span meets the head's path [low, high] to the head's new place `head`.
        private void MoveNested(Tween t, float low, float high, float head)
        {
            float start = t.sequencedPosition;
            float length = t.fullDuration;
            if (!active || start > high || start + length < low)
            {
                return;
            }
            t.Goto(Math.Clamp(head - start, 0f, length));
        }

        internal override bool TargetDestroyed()
        {
            return base.TargetDestroyed() || m_Tweens.Exists(t => t.TargetDestroyed());
        }

        internal override void Kill()
        {
            base.Kill();
            foreach (Tween t in m_Tweens)
            {
                t.Kill();
            }
        }
    }
}

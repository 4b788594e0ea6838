// Stand-in for DOTween's Tween (DG.Tweening): the base of Tweener and Sequence. Its clock: a start delay, then
// `loops` loops (-1 = for ever) of `duration` seconds, each played forwards (Restart) or every other one
// backwards (Yoyo); the eased fraction of the current loop goes to Apply. A top-level tween is advanced by
// DOTween on the frame clock; a tween inside a Sequence is moved by it instead (its delay became its position).
using DG.Tweening.Core.Easing;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal object target;
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal float delay;
        internal Ease easeType;
        internal TweenCallback onUpdate;
        internal TweenCallback onComplete;
        internal bool active = true;
        internal bool isPlaying = true;
        internal bool isComplete;
        internal bool isSequenced;
        internal float sequencedPosition;

        private float m_DelayElapsed;
        private float m_Elapsed;
        private int m_Loop;
        private bool m_CompleteCalled;

        /// <summary>Length of all loops (a loop for ever counts once, as inside a sequence).</summary>
        internal float fullDuration
        {
            get { return duration * (loops < 0 ? 1 : loops); }
        }

        /// <summary>One frame of a top-level tween: the delay first, then the loops.</summary>
        internal void Update(float deltaTime)
        {
            if (!active || !isPlaying || isComplete)
            {
                return;
            }
            if (m_DelayElapsed < delay)
            {
                m_DelayElapsed += deltaTime;
                if (m_DelayElapsed < delay)
                {
                    return;
                }
                deltaTime = m_DelayElapsed - delay;
            }
            Goto(m_Elapsed + deltaTime);
        }

        /// <summary>
        /// Moves to `time` seconds after the delay (loops included), applies the value of that moment (passing
        /// each loop end it crossed) and calls OnUpdate, then OnComplete the first time the end is reached.
        /// </summary>
        internal void Goto(float time)
        {
            m_Elapsed = time;
            bool complete = duration <= 0f || (loops >= 0 && time >= duration * loops);
            int loop;
            float position;
            if (complete)
            {
                loop = (loops > 0 ? loops : 1) - 1;
                position = duration;
            }
            else
            {
                loop = (int)(time / duration);
                position = time - loop * duration;
            }
            if (loop < m_Loop)
            {
                m_Loop = loop;
            }
            while (m_Loop < loop)
            {
                ApplyLoop(m_Loop, duration);
                m_Loop++;
                if (loopType == LoopType.Restart)
                {
                    ApplyLoop(m_Loop, 0f);
                }
            }
            ApplyLoop(loop, position);
            isComplete = complete;
            if (!active)
            {
                return;
            }
            onUpdate?.Invoke();
            if (!complete)
            {
                m_CompleteCalled = false;
            }
            else if (!m_CompleteCalled)
            {
                m_CompleteCalled = true;
                if (!isSequenced)
                {
                    isPlaying = false;
                }
                onComplete?.Invoke();
            }
        }

        private void ApplyLoop(int loop, float position)
        {
            if (loopType == LoopType.Yoyo && loop % 2 == 1)
            {
                position = duration - position;
            }
            float fraction = duration > 0f ? position / duration : 1f;
            Apply(EaseManager.Evaluate(easeType, fraction));
        }

        /// <summary>Sets the target to the given eased fraction (0 = start, 1 = end) of one loop.</summary>
        internal abstract void Apply(float easedFraction);

        /// <summary>True when the target (or, for a sequence, a nested tween's target) was destroyed.</summary>
        internal virtual bool TargetDestroyed()
        {
            return target is UnityEngine.Object o && o == null;
        }

        internal virtual void Kill()
        {
            active = false;
            isPlaying = false;
        }
    }
}

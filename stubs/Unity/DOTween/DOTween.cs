// Stand-in for DOTween's DOTween class (DG.Tweening): creates sequences and generic tweens and runs every
// top-level tween on the engine stand-in's frame clock (PlayerLoop.onPostUpdate, with the frame's deltaTime).
// A tween whose target was destroyed is killed; a finished tween is killed (auto-kill); an exception from a
// callback is logged and the frame goes on; PlayerLoop.onReset kills every tween.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        /// <summary>Ease given to each new Tweener (sequences start Linear).</summary>
        public static Ease defaultEaseType = Ease.Linear;

        private static readonly List<Tween> s_Tweens = new List<Tween>();

        static DOTween()
        {
            PlayerLoop.onPostUpdate += Update;
            PlayerLoop.onReset += KillAll;
        }

        /// <summary>Recycling and safe mode are fixed here (no recycling; errors are logged); nothing to set.</summary>
        public static void Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null)
        {
        }

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            return new Tweener(null, duration, () =>
            {
                Color from = getter();
                return e => setter(from + (endValue - from) * e);
            });
        }

        /// <summary>Kills the top-level tweens of `target` (tweens nested in a sequence are left); returns how many.</summary>
        public static int Kill(object target)
        {
            int count = 0;
            foreach (Tween t in s_Tweens)
            {
                if (t.active && t.target != null && ReferenceEquals(t.target, target))
                {
                    t.Kill();
                    count++;
                }
            }
            return count;
        }

        internal static void Add(Tween t)
        {
            s_Tweens.Add(t);
        }

        internal static void Remove(Tween t)
        {
            s_Tweens.Remove(t);
        }

        private static void Update(float deltaTime)
        {
            foreach (Tween t in s_Tweens.ToArray())
            {
                if (!t.active)
                {
                    continue;
                }
                if (t.TargetDestroyed())
                {
                    t.Kill();
                    continue;
                }
                try
                {
                    t.Update(deltaTime);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
                if (t.isComplete)
                {
                    t.Kill();
                }
            }
            s_Tweens.RemoveAll(t => !t.active);
        }

        private static void KillAll()
        {
            foreach (Tween t in s_Tweens)
            {
                t.Kill();
            }
            s_Tweens.Clear();
        }
    }
}

// Stand-in for DOTween's Tweener (DG.Tweening): tweens one value of a target. The start value is read when the
// tween first plays (after its delay, or when its sequence reaches it): `startup` reads it and returns the
// setter that writes the value for an eased fraction. A tween whose target was destroyed writes nothing.
using System;

namespace DG.Tweening
{
    public class Tweener : Tween
    {
        private readonly Func<Action<float>> m_Startup;
        private Action<float> m_Setter;

        /// <summary>Set by SetOptions on a path tween: the path goes back to its first point.</summary>
        internal bool closePath;

        internal Tweener(object target, float duration, Func<Action<float>> startup)
        {
            this.target = target;
            this.duration = duration;
            easeType = DOTween.defaultEaseType;
            m_Startup = startup;
            DOTween.Add(this);
        }

        internal override void Apply(float easedFraction)
        {
            if (TargetDestroyed())
            {
                return;
            }
            if (m_Setter == null)
            {
                m_Setter = m_Startup();
            }
            m_Setter(easedFraction);
        }
    }
}

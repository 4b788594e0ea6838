// Stand-in for DOTween's EaseManager (DG.Tweening.Core.Easing): the ease curves, as fraction in -> eased fraction out
// (the usual Penner curves; Back overshoots by 1.70158).
using System;

namespace DG.Tweening.Core.Easing
{
    /// <summary>
    /// Maps a fraction of one loop to its eased fraction for the listed eases, and to itself for
    /// any other; unlike DOTween's Evaluate, which takes time, duration and overshoot, it takes
    /// only a fraction and fixes the overshoot.
    /// </summary>
    public static class EaseManager
    {
        private const float c_Overshoot = 1.70158f;

        public static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.InSine:
                    return 1f - MathF.Cos(t * MathF.PI / 2f);
                case Ease.InOutSine:
                    return -(MathF.Cos(MathF.PI * t) - 1f) / 2f;
                case Ease.InOutQuad:
                    return t < 0.5f ? 2f * t * t : 1f - (-2f * t + 2f) * (-2f * t + 2f) / 2f;
                case Ease.InOutCubic:
                    return t < 0.5f ? 4f * t * t * t : 1f - MathF.Pow(-2f * t + 2f, 3f) / 2f;
                case Ease.InBack:
                    return (c_Overshoot + 1f) * t * t * t - c_Overshoot * t * t;
                case Ease.OutBack:
                    t -= 1f;
                    return 1f + (c_Overshoot + 1f) * t * t * t + c_Overshoot * t * t;
                case Ease.InOutBounce:
                    return t < 0.5f ? (1f - OutBounce(1f - 2f * t)) / 2f : (1f + OutBounce(2f * t - 1f)) / 2f;
                default:
                    return t;
            }
        }

        private static float OutBounce(float t)
        {
            const float n = 7.5625f;
            const float d = 2.75f;
            if (t < 1f / d)
            {
                return n * t * t;
            }
            if (t < 2f / d)
            {
                t -= 1.5f / d;
                return n * t * t + 0.75f;
            }
            if (t < 2.5f / d)
            {
                t -= 2.25f / d;
                return n * t * t + 0.9375f;
            }
            t -= 2.625f / d;
            return n * t * t + 0.984375f;
        }
    }
}

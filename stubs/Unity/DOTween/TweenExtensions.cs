// Stand-in for DOTween's TweenExtensions (DG.Tweening): controls on a tween the project uses.
namespace DG.Tweening
{
    public static class TweenExtensions
    {
        public static T Pause<T>(this T t) where T : Tween
        {
            t.isPlaying = false;
            return t;
        }

        /// <summary>Resumes a paused tween (a killed or finished tween stays as it is).</summary>
        public static T Play<T>(this T t) where T : Tween
        {
            if (t.active && !t.isComplete)
            {
                t.isPlaying = true;
            }
            return t;
        }

        public static bool IsPlaying(this Tween t)
        {
            return t.active && t.isPlaying;
        }
    }
}

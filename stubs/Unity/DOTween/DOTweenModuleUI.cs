// Stand-in for DOTween's UI module (DOTweenModuleUI, DG.Tweening): the UI shortcuts the project calls, on any
// Graphic (Image, RawImage, Text): colour and alpha fades; and Image.DOFillAmount.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class DOTweenModuleUI
    {
        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                Color from = target.color;
                return e => target.color = from + (endValue - from) * e;
            });
        }

        /// <summary>Fades the alpha alone; the colour channels stay as they are.</summary>
        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                float from = target.color.a;
                return e =>
                {
                    Color c = target.color;
                    c.a = from + (endValue - from) * e;
                    target.color = c;
                };
            });
        }

        /// <summary>Tweens fillAmount to endValue, clamped to 0..1.</summary>
        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            float end = Mathf.Clamp01(endValue);
            return new Tweener(target, duration, () =>
            {
                float from = target.fillAmount;
                return e => target.fillAmount = from + (end - from) * e;
            });
        }
    }
}

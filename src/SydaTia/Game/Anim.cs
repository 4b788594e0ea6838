/*
 * Static builders of DOTween sequences for UI effects: breathing, jelly, pulse, wobble, fade-in
 * growth, moves and shine. Each returns its sequence so callers can kill or chain it, and most
 * loop forever by default. Several read the transform's current scale, rotation or position first
 * and animate relative to it. If another tween is still changing that value when one is called,
 * the mid-tween value becomes the base.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class Anim
    {
        //呼吸效果
        public static Sequence PlayBreathEffect(Transform transform, float duration, float delay, int loop = -1)
        {
            // Drops at once to 95% of the current scale, then cycles between 110% and 95%, each
            // half taking duration seconds. For example, scale 1 breathes between 1.1 and 0.95.
            Vector3 scale = transform.localScale;
            Vector3 breathScale = scale * 0.95f;
            transform.localScale = breathScale;
            return DOTween.Sequence()
                .Append(transform.DOScale(scale * 1.1f, duration).SetEase(Ease.InOutSine))
                .Append(transform.DOScale(breathScale, duration).SetEase(Ease.InOutSine))
                .SetLoops(loop).SetEase(Ease.Linear).SetDelay(delay)
            ;
        }
        /// <summary>
        /// Scales to s times the scale read at call time and back, 0.1 seconds per step, with a
        /// bounce ease over the whole sequence.
        /// </summary>
        public static Sequence PlayJellyEffect(Transform transform, float s, float dur, int loop = -1)
        {
            Vector3 scale = transform.localScale;
            return DOTween.Sequence()
                .Append(transform.DOScale(scale * s, 0.1f))
                .Append(transform.DOScale(scale, 0.1f))
                .SetEase(Ease.InOutBounce)
                .SetLoops(loop)
            ;
        }

        /// <summary>
        /// Pulses to 1.1 and back to exactly 1, not to the current scale, so a transform with a
        /// different base scale ends at one. Plays once with an overshoot ease.
        /// </summary>
        public static Sequence PlayShakeEffect(Transform transform, float dur)
        {
            Vector3 scale = Vector3.one;
            return DOTween.Sequence()
                .Append(transform.DOScale(scale * 1.1f, dur))
                .Append(transform.DOScale(scale, dur))
                .SetEase(Ease.OutBack)
                .SetLoops(1)
            ;
        }

        /// <summary>
        /// Adds degree around local Z, returns to the start rotation, adds -degree, then returns
        /// again: four steps of duration each. For example, degree 15 and duration 0.1 give a
        /// 0.4-second wobble per loop.
        /// </summary>
        public static Sequence PlayRotateEffect(Transform transform, float degree, float duration, int loop = -1)
        {
            Quaternion quan = transform.localRotation;
            return DOTween.Sequence()
                .Append(transform.DOLocalRotate(new Vector3(0, 0, degree), duration, RotateMode.LocalAxisAdd))
                .Append(transform.DOLocalRotate(quan.eulerAngles, duration))
                .Append(transform.DOLocalRotate(new Vector3(0, 0, -degree), duration, RotateMode.LocalAxisAdd))
                .Append(transform.DOLocalRotate(quan.eulerAngles, duration))
                .SetLoops(loop)
            ;
        }

        public static Sequence PlayLargenEffect(Transform transform, float duration)
        {
            // Needs an Image on the same object. It resets to zero scale and transparent white,
            // and a separate tween fades alpha to 0.3 while the sequence grows to 1.3. The
            // sequence then fades the image to 0.
            transform.localScale = Vector3.zero;
            var image = transform.GetComponent<Image>();
            image.color = new Color(1, 1, 1, 0);
            image.DOFade(0.3f, duration);
            return DOTween.Sequence()
                .Append(transform.DOScale(Vector3.one * 1.3f, duration))
                .Append(image.DOFade(0, duration))
                .SetEase(Ease.Linear)
                .SetLoops(1);
        }

        public static Sequence PlayMoveX(Transform transform, float endPos, float duration)
        {
            // Moves local X to endPos over and over, and each restart loop sends the object back
            // to its starting X.
            return DOTween.Sequence()
            .Append(transform.DOLocalMoveX(endPos, duration))
            .SetEase(Ease.Linear)
                .SetLoops(-1);
        }

        public static Sequence PlayMoveY(Transform transform, float endPos, float duration)
        {
            // Kills every tween on this transform first, so an earlier move or effect stops before
            // the single move to endPos.
            transform.DOKill();
            var originPos = transform.localPosition;
            return DOTween.Sequence()
            .Append(transform.DOLocalMoveY(endPos, duration))
            .SetEase(Ease.Linear)
                .SetLoops(1);
        }

        public static Sequence PlayMoveUpDown(Transform transform, float range, float duration)
        {
            // Uses the current local Y as the centre and loops up by range, back, down by range
            // and back, four steps of duration each.
            var originPos = transform.localPosition;
            return DOTween.Sequence()
                .Append(transform.DOLocalMoveY(originPos.y + range, duration))
                .Append(transform.DOLocalMoveY(originPos.y, duration))
                .Append(transform.DOLocalMoveY(originPos.y - range, duration))
                .Append(transform.DOLocalMoveY(originPos.y, duration))
                .SetEase(Ease.Linear)
                .SetLoops(-1);
        }

        public static Sequence PlayPingPongMoveX(Transform transform, float range, float duration)
        {
            // Same four-step swing as PlayMoveUpDown but on X, beginning after a 0.3-second delay.
            var originPos = transform.localPosition;
            return DOTween.Sequence()
                .Append(transform.DOLocalMoveX(originPos.x + range, duration))
                .Append(transform.DOLocalMoveX(originPos.x, duration))
                .Append(transform.DOLocalMoveX(originPos.x - range, duration))
                .Append(transform.DOLocalMoveX(originPos.x, duration))
                .SetEase(Ease.Linear)
                .SetLoops(-1)
                .SetDelay(0.3f);
        }
    
        public static Sequence PlayShine(Image image, float dur, float delay, float scale)
        {
            // Starts hidden at zero scale and transparent white. A standalone fade to full alpha
            // runs beside the first grow step, then the sequence fades out and repeats forever
            // after the initial delay.
            image.gameObject.transform.localScale = Vector3.zero;
            image.color = new Color(1, 1, 1, 0);
            image.DOFade(1f, dur);
            return DOTween.Sequence()
            .Append(image.gameObject.transform.DOScale(Vector3.one, dur))
            .Append(image.DOFade(0f, dur))
            .SetEase(Ease.InOutQuad)
            .SetLoops(-1)
            .SetDelay(delay);

        }
    }
}

// Stand-in for DOTween's ShortcutExtensions (DG.Tweening): the Transform, Camera and Component shortcuts the
// project calls. Each reads its start value when it first plays and writes the eased value each frame; the
// one-axis moves keep the other axes as they are. Punch and shake move away from the start and come back to it.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return Vector3Tween(target, () => target.position, v => target.position = v, endValue, duration);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return Vector3Tween(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                float from = target.localPosition.x;
                return e =>
                {
                    Vector3 p = target.localPosition;
                    p.x = from + (endValue - from) * e;
                    target.localPosition = p;
                };
            });
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                float from = target.localPosition.y;
                return e =>
                {
                    Vector3 p = target.localPosition;
                    p.y = from + (endValue - from) * e;
                    target.localPosition = p;
                };
            });
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Vector3Tween(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return RotateTween(target, false, endValue, duration, mode);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return RotateTween(target, true, endValue, duration, mode);
        }

        /// <summary>Jumps `numJumps` times (each `jumpPower` high) while moving to endValue; a sequence, as in DOTween.</summary>
        public static Sequence DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
        {
            int jumps = Math.Max(1, numJumps);
            Sequence s = DOTween.Sequence();
            s.target = target;
            Tweener move = new Tweener(target, duration, () =>
            {
                Vector3 from = target.position;
                return e =>
                {
                    Vector3 p = from + (endValue - from) * e;
                    p.y += jumpPower * Math.Abs(MathF.Sin(e * MathF.PI * jumps));
                    target.position = p;
                };
            });
            move.easeType = Ease.Linear;
            return s.Append(move);
        }

        /// <summary>Moves along the waypoints, starting from the current position (see SetOptions for closePath).</summary>
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10)
        {
            Tweener tween = null;
            tween = new Tweener(target, duration, () =>
            {
                int count = path.Length + (tween.closePath ? 2 : 1);
                Vector3[] points = new Vector3[count];
                points[0] = target.position;
                Array.Copy(path, 0, points, 1, path.Length);
                if (tween.closePath)
                {
                    points[count - 1] = points[0];
                }
                return e => target.position = PathPoint(points, pathType, e);
            });
            return tween;
        }

        /// <summary>Punches the local position towards `punch` and back, `vibrato` times, dying out to the start.</summary>
        public static Tweener DOPunchPosition(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 from = target.localPosition;
                return e => target.localPosition = from + punch * Punch(e, vibrato, elasticity);
            });
        }

        /// <summary>Punches the local rotation by `punch` degrees and back, `vibrato` times, dying out to the start.</summary>
        public static Tweener DOPunchRotation(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 from = target.localEulerAngles;
                return e => target.localRotation = Quaternion.Euler(from + punch * Punch(e, vibrato, elasticity));
            });
        }

        /// <summary>Shakes the local rotation up to `strength` degrees on each axis, `vibrato` shakes a second, fading out.</summary>
        public static Tweener DOShakeRotation(this Transform target, float duration, float strength = 90f, int vibrato = 10, float randomness = 90f)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 from = target.localEulerAngles;
                int shakes = Math.Max(1, (int)(vibrato * duration));
                System.Random random = new System.Random(shakes);
                Vector3[] points = new Vector3[shakes + 1];
                for (int i = 1; i < shakes; i++)
                {
                    Vector3 dir = new Vector3((float)random.NextDouble() * 2f - 1f, (float)random.NextDouble() * 2f - 1f, (float)random.NextDouble() * 2f - 1f);
                    points[i] = dir * strength * (1f - (float)i / shakes);
                }
                return e => target.localRotation = Quaternion.Euler(from + PathPoint(points, PathType.Linear, e));
            });
        }

        public static Tweener DOOrthoSize(this Camera target, float endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                float from = target.orthographicSize;
                return e => target.orthographicSize = from + (endValue - from) * e;
            });
        }

        /// <summary>Kills the tweens made on this component (not those nested in a sequence); returns how many.</summary>
        public static int DOKill(this Component target)
        {
            return DOTween.Kill(target);
        }

        private static Tweener Vector3Tween(object target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 from = getter();
                return e => setter(from + (endValue - from) * e);
            });
        }

        // Fast: each angle the short way; FastBeyond360: the full difference; LocalAxisAdd: endValue added on the
        // local axes of the start rotation.
        private static Tweener RotateTween(Transform target, bool local, Vector3 endValue, float duration, RotateMode mode)
        {
            return new Tweener(target, duration, () =>
            {
                Quaternion start = local ? target.localRotation : target.rotation;
                Vector3 from = start.eulerAngles;
                Vector3 change = endValue - from;
                if (mode == RotateMode.Fast)
                {
                    change = new Vector3(ShortAngle(change.x), ShortAngle(change.y), ShortAngle(change.z));
                }
                return e =>
                {
                    Quaternion q = mode == RotateMode.LocalAxisAdd ? start * Quaternion.Euler(endValue * e) : Quaternion.Euler(from + change * e);
                    if (local)
                    {
                        target.localRotation = q;
                    }
                    else
                    {
                        target.rotation = q;
                    }
                };
            });
        }

        private static float ShortAngle(float angle)
        {
            angle %= 360f;
            return angle > 180f ? angle - 360f : angle < -180f ? angle + 360f : angle;
        }

        // 0 at both ends: a sine of `vibrato` half waves, dying out; the swings back past the start scaled by elasticity.
        private static float Punch(float e, int vibrato, float elasticity)
        {
            float wave = MathF.Sin(e * MathF.PI * Math.Max(1, vibrato));
            if (wave < 0f)
            {
                wave *= elasticity;
            }
            return wave * (1f - e);
        }

        // The point at fraction e of a path of equal-time segments: straight or Catmull-Rom.
        private static Vector3 PathPoint(Vector3[] points, PathType type, float e)
        {
            int segments = points.Length - 1;
            if (segments < 1)
            {
                return points[0];
            }
            float f = Math.Clamp(e, 0f, 1f) * segments;
            int i = Math.Min((int)f, segments - 1);
            float t = f - i;
            Vector3 p1 = points[i];
            Vector3 p2 = points[i + 1];
            if (type == PathType.Linear)
            {
                return p1 + (p2 - p1) * t;
            }
            Vector3 p0 = i > 0 ? points[i - 1] : p1;
            Vector3 p3 = i + 2 < points.Length ? points[i + 2] : p2;
            return 0.5f * (2f * p1 + (p2 - p0) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * t * t + (3f * p1 - p0 - 3f * p2 + p3) * t * t * t);
        }
    }
}

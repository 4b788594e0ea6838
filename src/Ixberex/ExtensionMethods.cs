using System;
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    /// <summary>
    /// Extension methods the game calls on engine types, enums and strings.
    /// </summary>
    public static class ExtensionMethods
    {
        /// <summary>
        /// Calls action after delay seconds of game time, unless the behaviour is destroyed
        /// first. Returns the Timer id.
        /// </summary>
        public static int CallWithDelay(this MonoBehaviour behaviour, Action action, float delay)
        {
            return Timer.S.Post2Scale((count) =>
            {
                if (behaviour != null && action != null)
                {
                    action();
                }
            }, delay);
        }

        /// <summary>
        /// The component T of the object, added when it has none.
        /// </summary>
        public static T AddMissingComponent<T>(this GameObject go) where T : Component
        {
            T com = go.GetComponent<T>();
            if (com == null)
            {
                com = go.AddComponent<T>();
            }
            return com;
        }

        /// <summary>
        /// Sets the layer of the object and of everything under it.
        /// </summary>
        public static void SetAllLayer(this GameObject go, int layer)
        {
            go.layer = layer;
            Transform trans = go.transform;
            for (int i = 0; i < trans.childCount; ++i)
            {
                trans.GetChild(i).gameObject.SetAllLayer(layer);
            }
        }

        public static RectTransform rectTransform(this Transform trans)
        {
            RectTransform rect = trans as RectTransform;
            if (rect == null)
            {
                rect = trans.GetComponent<RectTransform>();
            }
            return rect;
        }

        /// <summary>
        /// The name of the enum value (ShopSpecialType.bonus gives "bonus").
        /// </summary>
        public static string GetEnumName(this Enum value)
        {
            return value.ToString();
        }

        /// <summary>
        /// The enum value named by the string (case ignored); throws when none is.
        /// </summary>
        public static T GetStringEnum<T>(this string name) where T : struct
        {
            return (T)Enum.Parse(typeof(T), name.Trim(), true);
        }

        /// <summary>
        /// Moves the vertical normalized position (0 bottom, 1 top) to target over duration
        /// seconds of game time.
        /// </summary>
        public static void DoScrollVertical(this ScrollRect scroll, float target, float duration)
        {
            float start = scroll.verticalNormalizedPosition;
            float time = 0f;
            Action step = null;
            step = () =>
            {
                if (scroll == null)
                {
                    AppLoopMgr.S.onUpdate -= step;
                    return;
                }

                time += Time.deltaTime;
                float t = duration > 0f ? Mathf.Clamp01(time / duration) : 1f;
                scroll.verticalNormalizedPosition = Mathf.Lerp(start, target, t);
                if (t >= 1f)
                {
                    AppLoopMgr.S.onUpdate -= step;
                }
            };
            AppLoopMgr.S.onUpdate += step;
        }
    }
}

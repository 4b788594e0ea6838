using System;
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public static class GameExtensions
    {
        private static readonly DateTime s_Epoch = new DateTime(1970, 1, 1, 0, 0, 0, 0);

        // Creates a handler from its class name (table data); the class lives in this assembly.
        // A name without a namespace is looked up in SydaTia.Game.
        public static T CreateHandler<T>(string className)
        {
            if (string.IsNullOrEmpty(className))
            {
                return default(T);
            }

            Type type = typeof(GameExtensions).Assembly.GetType(className);
            if (type == null && className.IndexOf('.') < 0)
            {
                type = typeof(GameExtensions).Assembly.GetType(typeof(GameExtensions).Namespace + "." + className);
            }

            if (type == null || !typeof(T).IsAssignableFrom(type))
            {
                Log.e("CreateHandler: no handler class " + className);
                return default(T);
            }

            return (T)Activator.CreateInstance(type);
        }

        // Milliseconds since 1970-01-01 as text. Counted on the same clock the callers read it back
        // with (GameplayMgr compares epoch.AddMilliseconds(stamp) with DateTime.Now).
        public static string GetTimeStamp()
        {
            return ((long)(DateTime.Now - s_Epoch).TotalMilliseconds).ToString();
        }

        // Seconds passed since the time stamp.
        public static long GetSecFromTimestamps(string timeStamp)
        {
            return (NowMilliseconds() - ParseStamp(timeStamp)) / 1000;
        }

        // Seconds left until the time stamp (negative once it is past).
        public static long GetLeftFromTimestamp(string timeStamp)
        {
            return (ParseStamp(timeStamp) - NowMilliseconds()) / 1000;
        }

        public static string GetTimeStampAfterSec(string timeStamp, int sec)
        {
            return (ParseStamp(timeStamp) + sec * 1000L).ToString();
        }

        // A position on the UI camera's view to the same screen point on the scene's z = 0 plane.
        public static Vector3 UIPosToScenePos(Camera sceneCam, Camera uiCam, Vector3 uiPos)
        {
            Vector3 screenPos = uiCam.WorldToScreenPoint(uiPos);
            screenPos.z = Mathf.Abs(sceneCam.transform.position.z);
            Vector3 scenePos = sceneCam.ScreenToWorldPoint(screenPos);
            scenePos.z = 0;
            return scenePos;
        }

        // Puts the UI target over a scene position; returns the target's new position.
        public static Vector3 ScenePosition2UIPosition(Camera sceneCam, Camera uiCam, Vector3 scenePos, Transform target)
        {
            Vector3 screenPos = sceneCam.WorldToScreenPoint(scenePos);
            screenPos.z = Mathf.Abs(uiCam.transform.position.z - target.position.z);
            Vector3 uiPos = uiCam.ScreenToWorldPoint(screenPos);
            uiPos.z = target.position.z;
            target.position = uiPos;
            return uiPos;
        }

        // A decimal as a fraction: { numerator, denominator }, both int.Parse-able and reduced,
        // so BigInteger sums can multiply first and divide last.
        public static string[] dicimalToFraction(float value)
        {
            long denominator = 1000000;
            while (denominator > 1 && Math.Abs((double)value) * denominator > int.MaxValue)
            {
                denominator /= 10;
            }

            double scaled = Math.Round((double)value * denominator);
            if (Math.Abs(scaled) > int.MaxValue)
            {
                Log.w("dicimalToFraction: " + value + " is beyond int");
                scaled = Math.Sign(scaled) * (double)int.MaxValue;
            }

            long numerator = (long)scaled;
            long gcd = Gcd(Math.Abs(numerator), denominator);
            if (gcd > 1)
            {
                numerator /= gcd;
                denominator /= gcd;
            }

            return new string[] { numerator.ToString(), denominator.ToString() };
        }

        // Angle in degrees from a to b, signed by the turn about the axis (counter-clockwise positive).
        public static float AngleSigned(Vector3 a, Vector3 b, Vector3 axis)
        {
            double crossX = a.y * b.z - a.z * b.y;
            double crossY = a.z * b.x - a.x * b.z;
            double crossZ = a.x * b.y - a.y * b.x;
            double sin = axis.x * crossX + axis.y * crossY + axis.z * crossZ;
            double cos = a.x * b.x + a.y * b.y + a.z * b.z;
            return (float)(Math.Atan2(sin, cos) * 180.0 / Math.PI);
        }

        // Vibrates unless the player switched it off in the settings (on by default).
        public static void DoBuzz()
        {
            if (PlayerPrefs.GetInt(Define.BUZZ_STATE, 1) != 1)
            {
                return;
            }

            Handheld.Vibrate();
        }

        // Shows the rewarded video placement through AdsMgr. onReward runs once, and only when the
        // ad reports the reward; a watched video also counts for the video task. type is the
        // reward scene, kept in the log.
        public static void PlayAd(string tag, System.Action onReward, AdRewardType type)
        {
            Log.i("PlayAd " + tag + " (" + type + ")");
            AdsMgr.S.ShowAd(Define.AD_PLACEMENT_REWARD, tag, (shown, clicked, rewarded) =>
            {
                if (!rewarded)
                {
                    return;
                }
                if (onReward != null)
                {
                    onReward();
                }
                EventSystem.S.Send(EventID.CheckVideoCount);
            });
        }

        // Whether a rewarded video can be shown now for the reward scene (an AdRewardType name);
        // every scene uses the one rewarded placement.
        public static bool IsRewardReady(string scene)
        {
            return AdsMgr.S.IsAdReady(Define.AD_PLACEMENT_REWARD);
        }

        private static long NowMilliseconds()
        {
            return (long)(DateTime.Now - s_Epoch).TotalMilliseconds;
        }

        private static long ParseStamp(string timeStamp)
        {
            long stamp;
            if (!long.TryParse(timeStamp, out stamp))
            {
                stamp = NowMilliseconds();
            }
            return stamp;
        }

        private static long Gcd(long a, long b)
        {
            while (b != 0)
            {
                long t = a % b;
                a = b;
                b = t;
            }
            return a == 0 ? 1 : a;
        }
    }
}

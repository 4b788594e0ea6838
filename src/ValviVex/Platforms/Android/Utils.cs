/*
 * Holds the fully qualified Java class names that the Android clients resolve through JNI. It also
 * provides a helper that converts a C# int array into a Java Integer array for calls that take
 * network ids.
 */
using System;
using UnityEngine;

namespace ValviVex.Platforms.Android
{
    public static class Utils
    {
        /// <summary>
        /// JNI resolves these names at runtime, so a typo only fails when the class is first used.
        /// Nested classes use the $ separator, as in the configuration builder.
        /// </summary>
        public const string ValviVexClassName = "com.we.sdk.core.api.ValviVex";
        public const string ValviVexConfigurationClassName = "com.we.sdk.core.api.ValviVexConfiguration";
        public const string ValviVexConfigurationBuilderClassName = "com.we.sdk.core.api.ValviVexConfiguration$Builder";
        public const string BannerAdClassName = "com.we.sdk.core.api.ad.BannerAdView";
        public const string InterstitialAdClassName = "com.we.sdk.core.api.ad.InterstitialAd";
        public const string RewardedVideoAdClassName = "com.we.sdk.core.api.ad.RewardedVideoAd";
        public const string NativeAdClassName = "com.we.sdk.core.api.ad.nativead.NativeAd";
        public const string SplashAdClassName = "com.we.sdk.core.api.ad.SplashAd";
        public const string AdListenerClassName = "com.we.sdk.core.api.listener.AdListener";
        public const string RewardedVideoAdListenerClassName = "com.we.sdk.core.api.listener.RewardedVideoAdListener";
        public const string TrackerClassName = "com.we.sdk.core.api.tracker.ValviVexTracker";
        public const string TrackerListenerClassName = "com.we.sdk.core.api.tracker.TrackerListener";
        /// <summary>
        /// Every Android client constructor reads the static currentActivity field of this class to
        /// get the activity it binds its Java object to.
        /// </summary>
        public const string UnityActivityClassName = "com.unity3d.player.UnityPlayer";
        public const string BundleClassName = "android.os.Bundle";
        public const string DateClassName = "java.util.Date";
        public const string ArrayClassName = "java.lang.reflect.Array";
        public const string IntegerClassName = "java.lang.Integer";

        /// <summary>
        /// Creates an Integer array of the same length with Array.newInstance, then boxes each int
        /// into a new Integer and stores it with Array.set. For {3, 7} this gives Integer[]{3, 7},
        /// an empty input gives a zero-length array, and a null input throws at values.Length.
        /// </summary>
        public static AndroidJavaObject ToJavaArray(int[] values)
        {
            AndroidJavaClass arrayClass = new AndroidJavaClass(ArrayClassName);
            AndroidJavaObject objArray = arrayClass.CallStatic<AndroidJavaObject>("newInstance", new AndroidJavaClass(IntegerClassName), values.Length);
            for (int i = 0; i < values.Length; i++)
            {
                arrayClass.CallStatic("set", objArray, i, new AndroidJavaObject(IntegerClassName, values[i]));
            }
            return objArray;
        }
    }
}

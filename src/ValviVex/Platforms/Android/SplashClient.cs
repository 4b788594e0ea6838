/*
 * Creates a Java splash ad for the current Unity activity and sets its ad unit id once. Show sends
 * the orientation enum to the Java showUnity method as its underlying integer, so the enum's
 * numeric values must match what the Java side expects.
 */
using UnityEngine;
using ValviVex.Api;
using ValviVex.Common;

namespace ValviVex.Platforms.Android
{
    public class SplashClient : ISplashClient
    {
        private AndroidJavaObject mSplashAd;

        public SplashClient(string adUnitId)
        {
            var activity = new AndroidJavaClass(Utils.UnityActivityClassName)
                .GetStatic<AndroidJavaObject>("currentActivity");
            mSplashAd = new AndroidJavaObject(Utils.SplashAdClassName, activity);
            mSplashAd.Call("setAdUnitId", adUnitId);
        }

        public void Show(SplashOrientation orientation)
        {
            mSplashAd.Call("showUnity", (int)orientation);
        }

    }
}

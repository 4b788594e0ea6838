using ValviVex.Common;
using UnityEngine;

namespace ValviVex.Platforms
{
    public class ClientFactory
    {
        public ClientFactory() { }
        
        public static IValviVexClient ValviVexClientInstance()
        {
#if UNITY_EDITOR
            return new UnityEditor.Platforms.ValviVexClient();
#elif UNITY_ANDROID
            return Android.ValviVexClient.Instance;
#elif UNITY_IOS
            return iOS.ValviVexClient.Instance;
#else                
    return null;
#endif
        }

        public static IValviVexConfigUtilClient ValviVexConfigUtilClient()
        {
#if UNITY_EDITOR
            return new UnityEditor.Platforms.ValviVexConfigUtilClient();                
#elif UNITY_ANDROID
            return new Android.ValviVexConfigUtilClient();
#elif UNITY_IOS
            return new iOS.ValviVexConfigUtilClient();
#else                
    return null;
#endif

        }

        public static IValviVexTrackerClient ValviVexTrackerClient()
        {

#if UNITY_EDITOR
            return new UnityEditor.Platforms.ValviVexTrackerClient();                
#elif UNITY_ANDROID
            return new Android.ValviVexTrackerClient();
#elif UNITY_IOS
            return new iOS.ValviVexTrackerClient();
#else                
    return null;
#endif
        }

        public static IBannerClient BuildBannerClient(string adUnitId)
        {
#if UNITY_EDITOR
            return new UnityEditor.Platforms.BannerClient(adUnitId);
#elif UNITY_ANDROID
            return new Android.BannerClient(adUnitId);
#elif UNITY_IOS
            return new iOS.BannerClient(adUnitId);
#else                
    return null;
#endif
        }

        public static IInterstitialClient BuildInterstitialClient(string adUnitId)
        {
#if UNITY_EDITOR
            return new UnityEditor.Platforms.InterstitialClient(adUnitId);
#elif UNITY_ANDROID
            return new Android.InterstitialClient(adUnitId);
#elif UNITY_IOS
            return new iOS.InterstitialClient(adUnitId);
#else                
    return null;
#endif
        }

        public static IRewardedVideoClient BuildRewardedVideoClient(string adUnitId)
        {
#if UNITY_EDITOR
            return new UnityEditor.Platforms.RewardedVideoClient(adUnitId);
#elif UNITY_ANDROID
            return new Android.RewardedVideoClient(adUnitId);
#elif UNITY_IOS
            return new iOS.RewardedVideoClient(adUnitId);
#else                
    return null;
#endif
        }

        public static INativeAdClient BuildNativeAdClient(string adUnitId)
        {

#if UNITY_EDITOR
            return new UnityEditor.Platforms.NativeAdClient(adUnitId);
#elif UNITY_ANDROID
            return new Android.NativeAdClient(adUnitId);
#elif UNITY_IOS
            return new iOS.NativeAdClient(adUnitId);
#else                
    return null;
#endif
        }

        public static ISplashClient BuildSplashClient(string adUnitId)
        {
#if UNITY_EDITOR
            return new UnityEditor.Platforms.SplashClient(adUnitId);
#elif UNITY_ANDROID
            return new Android.SplashClient(adUnitId);
#elif UNITY_IOS
            return new iOS.SplashClient(adUnitId);
#else                
    return null;
#endif
        }

    }
}

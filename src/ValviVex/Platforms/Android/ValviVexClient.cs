/*
 * Exposes a single shared wrapper around the Java ValviVex default instance. It forwards SDK
 * initialization, GDPR consent and log settings to that instance.
 */
using UnityEngine;
using ValviVex.Common;

namespace ValviVex.Platforms.Android
{
    /// <summary>
    /// Process-wide singleton over the Java ValviVex default instance.
    /// </summary>
    public class ValviVexClient : IValviVexClient
    {
        /// <summary>
        /// Set by a static field initializer, so getDefault runs once when the type is initialized,
        /// not on each Instance read.
        /// </summary>
        private static ValviVexClient sInstance = new ValviVexClient();

        public static ValviVexClient Instance
        {
            get { return sInstance; }
        }

        private readonly AndroidJavaObject mValviVex;

        private ValviVexClient()
        {
            mValviVex = new AndroidJavaClass(Utils.ValviVexClassName).CallStatic<AndroidJavaObject>("getDefault");
        }

        /// <summary>
        /// Builds a Java configuration from the current activity and the app id, then initializes
        /// the SDK with that same activity and configuration.
        /// </summary>
        public void Init(string appId)
        {
            AndroidJavaObject activity = new AndroidJavaClass(Utils.UnityActivityClassName)
                .GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject builder = new AndroidJavaObject(Utils.ValviVexConfigurationBuilderClassName, activity);
            builder.Call<AndroidJavaObject>("appId", appId);
            AndroidJavaObject configuration = builder.Call<AndroidJavaObject>("build");
            mValviVex.Call("initialize", activity, configuration);
        }
        public void SetGdprConsent(bool consent)
        {
            mValviVex.Call("setGdprConsent", consent);
        }

        /// <summary>
        /// On Android this call is accepted and ignored.
        /// </summary>
        public void SetiOSAppPauseOnBackground(bool pause)
        {

        }

        public void SetLogEnable(bool enable)
        {
            mValviVex.Call("setLogEnable", enable);
        }
    }
}

// Stand-in for the ValviVex ad SDK's Android AdErrorClient (ValviVex.Platforms.Android), which the
// Android interstitial and rewarded clients build from the Java error. Plainest form: reads the
// Java object's code and message. Runs only on a device.
using UnityEngine;
using ValviVex.Common;

namespace ValviVex.Platforms.Android
{
    public class AdErrorClient : IAdErrorClient
    {
        private AndroidJavaObject mAdError;

        public AdErrorClient(AndroidJavaObject adError)
        {
            this.mAdError = adError;
        }

        public int GetCode()
        {
            return mAdError.Call<int>("getCode");
        }

        public string GetMessage()
        {
            return mAdError.Call<string>("getMessage");
        }
    }
}

/*
 * Reads tracking details from a Java tracker info object supplied by the caller: eCPM, network id,
 * line-item and ad unit ids, and ad type. Each getter makes a new JNI call by method name, so
 * these strings must match the Java method names exactly.
 */
using UnityEngine;
using ValviVex.Common;

namespace ValviVex.Platforms.Android
{
    public class TrackerInfoClient : ITrackerInfoClient
    {
        private AndroidJavaObject mTrackerInfo;

        public TrackerInfoClient(AndroidJavaObject trackerInfo)
        {
            this.mTrackerInfo = trackerInfo;
        }

        public float GeteCPM()
        {
            return mTrackerInfo.Call<float>("geteCPM");
        }

        public int GetNetworkId()
        {
            return mTrackerInfo.Call<int>("getNetworkId");
        }

        public string GetLineitemAdUnitId()
        {
            return mTrackerInfo.Call<string>("getLineitemAdUnitId");
        }

        public string GetAdUnitId()
        {
            return mTrackerInfo.Call<string>("getAdUnitId");
        }

        public int GetAdType()
        {
            return mTrackerInfo.Call<int>("getAdType");
        }
    }
}

// Stand-in for the ValviVex ad SDK's Android ValviVexTrackerClient (ValviVex.Platforms.Android),
// named by ClientFactory for Android builds. Plainest form: a Java TrackerListener proxy set on the
// Java ValviVexTracker, each callback wrapping the Java tracker info. Runs only on a device.
using System;
using UnityEngine;
using ValviVex.Api;
using ValviVex.Common;

namespace ValviVex.Platforms.Android
{
    public class ValviVexTrackerClient : AndroidJavaProxy, IValviVexTrackerClient
    {
        public event EventHandler<TrackerEventArgs> OnAdRequest;
        public event EventHandler<TrackerEventArgs> OnAdLoaded;
        public event EventHandler<TrackerEventArgs> OnAdCallShow;
        public event EventHandler<TrackerEventArgs> OnAdShown;
        public event EventHandler<TrackerEventArgs> OnAdClicked;
        public event EventHandler<TrackerEventArgs> OnAdClosed;
        public event EventHandler<TrackerEventArgs> OnAdFailedToLoad;
        public event EventHandler<TrackerEventArgs> OnVideoStarted;
        public event EventHandler<TrackerEventArgs> OnVideoCompleted;
        public event EventHandler<TrackerEventArgs> OnRewarded;
        public event EventHandler<TrackerEventArgs> OnRewardFailed;

        public ValviVexTrackerClient()
            : base(Utils.TrackerListenerClassName)
        {
            new AndroidJavaClass(Utils.TrackerClassName).CallStatic("setTrackerListener", this);
        }

        public void onAdRequest(AndroidJavaObject info) { Raise(OnAdRequest, info); }
        public void onAdLoaded(AndroidJavaObject info) { Raise(OnAdLoaded, info); }
        public void onAdCallShow(AndroidJavaObject info) { Raise(OnAdCallShow, info); }
        public void onAdShown(AndroidJavaObject info) { Raise(OnAdShown, info); }
        public void onAdClicked(AndroidJavaObject info) { Raise(OnAdClicked, info); }
        public void onAdClosed(AndroidJavaObject info) { Raise(OnAdClosed, info); }
        public void onAdFailedToLoad(AndroidJavaObject info) { Raise(OnAdFailedToLoad, info); }
        public void onVideoStarted(AndroidJavaObject info) { Raise(OnVideoStarted, info); }
        public void onVideoCompleted(AndroidJavaObject info) { Raise(OnVideoCompleted, info); }
        public void onRewarded(AndroidJavaObject info) { Raise(OnRewarded, info); }
        public void onRewardFailed(AndroidJavaObject info) { Raise(OnRewardFailed, info); }

        private void Raise(EventHandler<TrackerEventArgs> handler, AndroidJavaObject info)
        {
            if (null != handler)
            {
                handler(this, new TrackerEventArgs { TrackerInfo = new TrackerInfo(new TrackerInfoClient(info)) });
            }
        }
    }
}

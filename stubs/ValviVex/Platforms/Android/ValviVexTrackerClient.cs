// Stand-in for the ValviVex ad SDK's Android ValviVexTrackerClient (ValviVex.Platforms.Android),
// named by ClientFactory for Android builds. Plainest form: the tracker needs an Android device, so making one throws.
using System;
using ValviVex.Api;
using ValviVex.Common;

namespace ValviVex.Platforms.Android
{
    public class ValviVexTrackerClient : IValviVexTrackerClient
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
        {
            throw new PlatformNotSupportedException("The ValviVex tracker needs an Android device.");
        }
    }
}

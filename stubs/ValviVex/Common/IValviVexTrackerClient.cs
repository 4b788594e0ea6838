// Stand-in for the ValviVex ad SDK's IValviVexTrackerClient (ValviVex.Common): the eleven ad
// tracking events the iOS ValviVexTrackerClient raises.
using System;
using ValviVex.Api;

namespace ValviVex.Common
{
    public interface IValviVexTrackerClient
    {
        event EventHandler<TrackerEventArgs> OnAdRequest;

        event EventHandler<TrackerEventArgs> OnAdLoaded;

        event EventHandler<TrackerEventArgs> OnAdCallShow;

        event EventHandler<TrackerEventArgs> OnAdShown;

        event EventHandler<TrackerEventArgs> OnAdClicked;

        event EventHandler<TrackerEventArgs> OnAdClosed;

        event EventHandler<TrackerEventArgs> OnAdFailedToLoad;

        event EventHandler<TrackerEventArgs> OnVideoStarted;

        event EventHandler<TrackerEventArgs> OnVideoCompleted;

        event EventHandler<TrackerEventArgs> OnRewarded;

        event EventHandler<TrackerEventArgs> OnRewardFailed;
    }
}

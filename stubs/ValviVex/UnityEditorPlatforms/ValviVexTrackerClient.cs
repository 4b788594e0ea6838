// Stand-in for the ValviVex ad SDK's editor tracker UnityEditor.Platforms.ValviVexTrackerClient: the
// editor ad clients report their loads, shows, clicks, closes and rewards here, as the SDK's
// tracker does on a device.
using System;
using ValviVex.Api;
using ValviVex.Common;

namespace UnityEditor.Platforms
{
    public class ValviVexTrackerClient : IValviVexTrackerClient
    {
        // Ad types reported by the editor clients.
        public const int AD_TYPE_BANNER = 1;
        public const int AD_TYPE_INTERSTITIAL = 2;
        public const int AD_TYPE_REWARDED_VIDEO = 3;
        public const int AD_TYPE_SPLASH = 4;

        private static ValviVexTrackerClient s_Current;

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
            s_Current = this;
        }

        /// <summary>
        /// Raises the tracker event named like the IValviVexTrackerClient event (nameof) for one ad.
        /// Does nothing before a tracker exists.
        /// </summary>
        internal static void Track(string eventName, string adUnitId, int adType)
        {
            ValviVexTrackerClient tracker = s_Current;
            if (tracker == null)
            {
                return;
            }
            EventHandler<TrackerEventArgs> handler = null;
            switch (eventName)
            {
                case nameof(OnAdRequest): handler = tracker.OnAdRequest; break;
                case nameof(OnAdLoaded): handler = tracker.OnAdLoaded; break;
                case nameof(OnAdCallShow): handler = tracker.OnAdCallShow; break;
                case nameof(OnAdShown): handler = tracker.OnAdShown; break;
                case nameof(OnAdClicked): handler = tracker.OnAdClicked; break;
                case nameof(OnAdClosed): handler = tracker.OnAdClosed; break;
                case nameof(OnAdFailedToLoad): handler = tracker.OnAdFailedToLoad; break;
                case nameof(OnVideoStarted): handler = tracker.OnVideoStarted; break;
                case nameof(OnVideoCompleted): handler = tracker.OnVideoCompleted; break;
                case nameof(OnRewarded): handler = tracker.OnRewarded; break;
                case nameof(OnRewardFailed): handler = tracker.OnRewardFailed; break;
            }
            if (handler != null)
            {
                TrackerEventArgs args = new TrackerEventArgs
                {
                    TrackerInfo = new TrackerInfo(new TrackerInfoClient(adUnitId, adType))
                };
                handler(tracker, args);
            }
        }
    }
}

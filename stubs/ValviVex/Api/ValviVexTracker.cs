// Stand-in for the ValviVex ad SDK's ValviVexTracker (ValviVex.Api): one tracker that forwards the
// platform tracker client's eleven ad events.
using System;
using ValviVex.Common;
using ValviVex.Platforms;

namespace ValviVex.Api
{
    public class ValviVexTracker
    {
        private static ValviVexTracker s_Instance;

        public static ValviVexTracker Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new ValviVexTracker();
                }
                return s_Instance;
            }
        }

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

        private readonly IValviVexTrackerClient m_Client;

        private ValviVexTracker()
        {
            m_Client = ClientFactory.ValviVexTrackerClient();
            m_Client.OnAdRequest += (sender, args) => Raise(OnAdRequest, args);
            m_Client.OnAdLoaded += (sender, args) => Raise(OnAdLoaded, args);
            m_Client.OnAdCallShow += (sender, args) => Raise(OnAdCallShow, args);
            m_Client.OnAdShown += (sender, args) => Raise(OnAdShown, args);
            m_Client.OnAdClicked += (sender, args) => Raise(OnAdClicked, args);
            m_Client.OnAdClosed += (sender, args) => Raise(OnAdClosed, args);
            m_Client.OnAdFailedToLoad += (sender, args) => Raise(OnAdFailedToLoad, args);
            m_Client.OnVideoStarted += (sender, args) => Raise(OnVideoStarted, args);
            m_Client.OnVideoCompleted += (sender, args) => Raise(OnVideoCompleted, args);
            m_Client.OnRewarded += (sender, args) => Raise(OnRewarded, args);
            m_Client.OnRewardFailed += (sender, args) => Raise(OnRewardFailed, args);
        }

        private void Raise(EventHandler<TrackerEventArgs> handler, TrackerEventArgs args)
        {
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}

// Stand-in for the ValviVex ad SDK's editor interstitial UnityEditor.Platforms.InterstitialClient:
// loads at once; on show raises opened then closed, then loads the next one at once. Nothing is paid.
using System;
using ValviVex.Api;
using ValviVex.Common;
using ValviVex.Common.Utils;

namespace UnityEditor.Platforms
{
    public class InterstitialClient : IInterstitialClient
    {
        protected readonly string m_AdUnitId;
        private readonly string m_Kind;
        private readonly int m_AdType;
        private bool m_IsReady;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdShown;
        public event EventHandler<EventArgs> OnAdClicked;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public InterstitialClient(string adUnitId) : this(adUnitId, "Interstitial", ValviVexTrackerClient.AD_TYPE_INTERSTITIAL)
        {
        }

        protected InterstitialClient(string adUnitId, string kind, int adType)
        {
            m_AdUnitId = adUnitId;
            m_Kind = kind;
            m_AdType = adType;
        }

        public void SetCL(int cacheCount)
        {
            SdkLog.D(m_Kind + " " + m_AdUnitId + " SetCL " + cacheCount);
        }

        public void LoadAd()
        {
            Track(nameof(IValviVexTrackerClient.OnAdRequest));
            m_IsReady = true;
            SdkLog.D(m_Kind + " " + m_AdUnitId + " loaded");
            Track(nameof(IValviVexTrackerClient.OnAdLoaded));
            Raise(OnAdLoaded);
        }

        public bool IsReady()
        {
            return m_IsReady;
        }

        public void Show()
        {
            if (!m_IsReady)
            {
                SdkLog.D(m_Kind + " " + m_AdUnitId + " not ready, not shown");
                return;
            }
            m_IsReady = false;
            SdkLog.D(m_Kind + " " + m_AdUnitId + " shown (editor ad: nothing is paid)");
            Track(nameof(IValviVexTrackerClient.OnAdCallShow));
            Track(nameof(IValviVexTrackerClient.OnAdShown));
            Raise(OnAdShown);
            OnShown();
            Track(nameof(IValviVexTrackerClient.OnAdClosed));
            SdkLog.D(m_Kind + " " + m_AdUnitId + " closed");
            Raise(OnAdClosed);
            // The SDK keeps its cache filled after a show; the editor loads the next ad at once.
            LoadAd();
        }

        public void Show(params int[] networkIds)
        {
            Show();
        }

        /// <summary>What the ad does between shown and closed: nothing for an interstitial.</summary>
        protected virtual void OnShown()
        {
        }

        public void Destroy()
        {
            m_IsReady = false;
        }

        protected void Raise(EventHandler<EventArgs> handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        protected void Track(string eventName)
        {
            ValviVexTrackerClient.Track(eventName, m_AdUnitId, m_AdType);
        }
    }
}

// Stand-in for the ValviVex ad SDK's editor banner UnityEditor.Platforms.BannerClient: loads at
// once; show raises opened; hide and moves only log. Nothing is drawn or paid.
using System;
using ValviVex.Api;
using ValviVex.Common;
using ValviVex.Common.Utils;

namespace UnityEditor.Platforms
{
    public class BannerClient : IBannerClient
    {
        private readonly string m_AdUnitId;
        private bool m_IsReady;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdShown;
        public event EventHandler<EventArgs> OnAdClicked;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public BannerClient(string adUnitId)
        {
            m_AdUnitId = adUnitId;
        }

        public void LoadAd()
        {
            Track(nameof(IValviVexTrackerClient.OnAdRequest));
            m_IsReady = true;
            SdkLog.D("Banner " + m_AdUnitId + " loaded");
            Track(nameof(IValviVexTrackerClient.OnAdLoaded));
            if (OnAdLoaded != null)
            {
                OnAdLoaded(this, EventArgs.Empty);
            }
        }

        public bool IsReady()
        {
            return m_IsReady;
        }

        public void Show(BannerAdPosition position)
        {
            ShowAt(position.ToString());
        }

        public void Show(BannerAdPosition position, params int[] networkIds)
        {
            ShowAt(position.ToString());
        }

        public void Show(int x, int y)
        {
            ShowAt(x + "," + y);
        }

        public void Show(int x, int y, params int[] networkIds)
        {
            ShowAt(x + "," + y);
        }

        public void Hide()
        {
            SdkLog.D("Banner " + m_AdUnitId + " hidden");
        }

        public void SetPosition(BannerAdPosition position)
        {
            SdkLog.D("Banner " + m_AdUnitId + " moved to " + position);
        }

        public void SetPosition(int x, int y)
        {
            SdkLog.D("Banner " + m_AdUnitId + " moved to " + x + "," + y);
        }

        public void Destroy()
        {
            m_IsReady = false;
            SdkLog.D("Banner " + m_AdUnitId + " destroyed");
        }

        private void ShowAt(string where)
        {
            if (!m_IsReady)
            {
                SdkLog.D("Banner " + m_AdUnitId + " not ready, not shown");
                return;
            }
            SdkLog.D("Banner " + m_AdUnitId + " shown at " + where + " (editor ad: nothing is paid)");
            Track(nameof(IValviVexTrackerClient.OnAdCallShow));
            Track(nameof(IValviVexTrackerClient.OnAdShown));
            if (OnAdShown != null)
            {
                OnAdShown(this, EventArgs.Empty);
            }
        }

        private void Track(string eventName)
        {
            ValviVexTrackerClient.Track(eventName, m_AdUnitId, ValviVexTrackerClient.AD_TYPE_BANNER);
        }
    }
}

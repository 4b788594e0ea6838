// Stand-in for the ValviVex ad SDK's RewardedVideoAd (ValviVex.Api): a rewarded video over the
// platform client ClientFactory builds.
using System;
using ValviVex.Common;
using ValviVex.Platforms;

namespace ValviVex.Api
{
    public class RewardedVideoAd
    {
        private readonly IRewardedVideoClient m_Client;

        public event EventHandler<EventArgs> OnAdShown;
        public event EventHandler<EventArgs> OnAdClicked;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnVideoCompleted;
        public event EventHandler<RewardedEventArgs> OnRewarded;

        public RewardedVideoAd(string adUnitId)
        {
            m_Client = ClientFactory.BuildRewardedVideoClient(adUnitId);
            m_Client.OnAdShown += (sender, args) => { if (OnAdShown != null) OnAdShown(this, args); };
            m_Client.OnAdClicked += (sender, args) => { if (OnAdClicked != null) OnAdClicked(this, args); };
            m_Client.OnAdClosed += (sender, args) => { if (OnAdClosed != null) OnAdClosed(this, args); };
            m_Client.OnVideoCompleted += (sender, args) => { if (OnVideoCompleted != null) OnVideoCompleted(this, args); };
            m_Client.OnRewarded += (sender, args) => { if (OnRewarded != null) OnRewarded(this, args); };
        }

        public void SetCL(int cacheCount)
        {
            m_Client.SetCL(cacheCount);
        }

        public void LoadAd()
        {
            m_Client.LoadAd();
        }

        public bool IsReady()
        {
            return m_Client.IsReady();
        }

        public void Show()
        {
            m_Client.Show();
        }
    }
}

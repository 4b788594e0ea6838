// Stand-in for the ValviVex ad SDK's BannerAd (ValviVex.Api): a banner over the platform banner
// client ClientFactory builds.
using System;
using ValviVex.Common;
using ValviVex.Platforms;

namespace ValviVex.Api
{
    public class BannerAd
    {
        private readonly IBannerClient m_Client;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdShown;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public BannerAd(string adUnitId)
        {
            m_Client = ClientFactory.BuildBannerClient(adUnitId);
            m_Client.OnAdLoaded += (sender, args) => { if (OnAdLoaded != null) OnAdLoaded(this, args); };
            m_Client.OnAdShown += (sender, args) => { if (OnAdShown != null) OnAdShown(this, args); };
            m_Client.OnAdClosed += (sender, args) => { if (OnAdClosed != null) OnAdClosed(this, args); };
            m_Client.OnAdFailedToLoad += (sender, args) => { if (OnAdFailedToLoad != null) OnAdFailedToLoad(this, args); };
        }

        public void LoadAd()
        {
            m_Client.LoadAd();
        }

        public void Show(BannerAdPosition position)
        {
            m_Client.Show(position);
        }

        public void Show(int x, int y)
        {
            m_Client.Show(x, y);
        }

        public void Hide()
        {
            m_Client.Hide();
        }

        public void Destroy()
        {
            m_Client.Destroy();
        }
    }
}

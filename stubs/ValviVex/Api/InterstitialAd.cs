// Stand-in for the ValviVex ad SDK's InterstitialAd (ValviVex.Api): an interstitial over the
// platform client ClientFactory builds.
using System;
using ValviVex.Common;
using ValviVex.Platforms;

namespace ValviVex.Api
{
    public class InterstitialAd
    {
        private readonly IInterstitialClient m_Client;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdShown;
        public event EventHandler<EventArgs> OnAdClicked;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public InterstitialAd(string adUnitId)
        {
            m_Client = ClientFactory.BuildInterstitialClient(adUnitId);
            m_Client.OnAdLoaded += (sender, args) => { if (OnAdLoaded != null) OnAdLoaded(this, args); };
            m_Client.OnAdShown += (sender, args) => { if (OnAdShown != null) OnAdShown(this, args); };
            m_Client.OnAdClicked += (sender, args) => { if (OnAdClicked != null) OnAdClicked(this, args); };
            m_Client.OnAdClosed += (sender, args) => { if (OnAdClosed != null) OnAdClosed(this, args); };
            m_Client.OnAdFailedToLoad += (sender, args) => { if (OnAdFailedToLoad != null) OnAdFailedToLoad(this, args); };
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

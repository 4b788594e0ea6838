/*
 * Wraps the SDK's interstitial for AdFullScreenHandler: preloading creates the ad once, subscribes
 * its events and loads it, showing asks the SDK to display it, and each SDK event is forwarded to
 * the matching base handler, dropping the sender and arguments except on a load failure, which
 * passes the error text.
 */
namespace Ixberex
{
    using ValviVex.Api;
    using System;

    /// <summary>
    /// A ValviVex interstitial. Like the rewarded video, the ad is made and loaded once; the SDK
    /// keeps its cache (SetCL) filled after each show.
    /// </summary>
    public class ValviVexInterstitialHandler : AdFullScreenHandler
    {
        private InterstitialAd m_InterstitialAd;

        public override bool isAdReady
        {
            get
            {
                // Not ready until DoPreLoadAd has created the ad.
                if (m_InterstitialAd == null)
                {
                    return false;
                }
                return m_InterstitialAd.IsReady();
            }
        }

        protected override bool DoPreLoadAd()
        {
            // Returns false once the ad exists, so repeated preloads neither create a second ad
            // nor subscribe the handlers twice.
            if (m_InterstitialAd != null)
            {
                return false;
            }
            m_InterstitialAd = new InterstitialAd(ValviVexConfigUtil.GetAdUnitId(m_Config.unitID));
            m_InterstitialAd.OnAdLoaded += HandleOnAdLoaded;
            m_InterstitialAd.OnAdFailedToLoad += HandleOnAdFailedToLoad;
            // The SDK's shown event is reported to the base as opened.
            m_InterstitialAd.OnAdShown += HandleOnAdOpened;
            m_InterstitialAd.OnAdClicked += HandleOnAdClick;
            m_InterstitialAd.OnAdClosed += HandleOnAdClosed;
            m_InterstitialAd.SetCL(3);
            m_InterstitialAd.LoadAd();
            return true;
        }

        protected override bool DoShowAd()
        {
            m_InterstitialAd.Show();
            return true;
        }

        public override string ToString()
        {
            return "#ValviVexInterstitial:" + m_Config.id;
        }

        protected void HandleOnAdLoaded(object sender, EventArgs args)
        {
            HandleOnAdLoaded();
        }

        protected void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
        {
            // Only the error's string form reaches the base handler.
            HandleOnAdFailedToLoad(args.AdError.ToString());
        }

        protected void HandleOnAdOpened(object sender, EventArgs args)
        {
            HandleOnAdOpened();
        }

        protected void HandleOnAdClick(object sender, EventArgs args)
        {
            HandleOnAdClick();
        }

        protected void HandleOnAdClosed(object sender, EventArgs args)
        {
            HandleOnAdClosed();
        }
    }
}

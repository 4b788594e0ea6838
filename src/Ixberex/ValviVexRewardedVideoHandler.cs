namespace Ixberex
{
    using ValviVex.Api;
    using System;

    public class ValviVexRewardedVideoHandler : AdFullScreenHandler
    {
        private RewardedVideoAd m_RewardVideoAd;

        public override bool isAdReady
        {
            get
            {
                if (m_RewardVideoAd == null)
                {
                    return false;
                }
                return m_RewardVideoAd.IsReady();
            }
        }

        protected override bool DoPreLoadAd()
        {
            if (m_RewardVideoAd != null && m_RewardVideoAd.IsReady()) { return false; }

            if (m_RewardVideoAd == null)
            {
                m_RewardVideoAd = new RewardedVideoAd(ValviVexConfigUtil.GetAdUnitId(m_Config.unitID));
#if UNITY_EDITOR || UNITY_ANDROID || UNITY_IOS
                m_RewardVideoAd.OnAdShown += HandleOnAdOpened;
                m_RewardVideoAd.OnAdClicked += HandleOnAdClick;
                m_RewardVideoAd.OnAdClosed += HandleOnAdClosed;
                m_RewardVideoAd.OnVideoCompleted += HandleOnAdComplate;
                m_RewardVideoAd.OnRewarded += HandleOnAdRewarded;
#endif
                m_RewardVideoAd.SetCL(3);
                m_RewardVideoAd.LoadAd();
            }
            return true;
        }

        protected override bool DoShowAd()
        {
            m_RewardVideoAd.Show();
            return true;
        }

        protected override void DoCleanAd()
        {
            if (m_RewardVideoAd == null)
            {
                return;
            }
        }

        public override string ToString()
        {
            return "#WebeyeRewardVideo:" + m_Config.id;
        }

        //  COMPLETE HANDLE
        protected void HandleOnAdLoaded(object sender, EventArgs args)
        {
            HandleOnAdLoaded();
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

        protected void HandleOnAdComplate(object sender, EventArgs args)
        {
            HandleOnAdRewarded();
        }

        protected void HandleOnAdRewarded(object sender, EventArgs args)
        {
            HandleOnAdRewarded();
        }

        protected void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
        {
            HandleOnAdFailedToLoad(args.AdError.ToString());
        }
    }
}

namespace Ixberex
{
    /// <summary>
    /// Base of an ad SDK adapter (created by AdsMgr by reflection from adapterClassName): starts the
    /// SDK and supplies one handler per ad format.
    /// </summary>
    public abstract class AbstractAdsAdapter
    {
        public AbstractAdsAdapter()
        {
        }

        public virtual string adPlatform
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Starts the SDK with its settings and logs the result.
        /// </summary>
        public bool InitAdapter(SDKConfig config, SDKAdapterConfig adapterConfig)
        {
            Log.i("Init[AdsAdapter] {0} ({1})", GetType().FullName, adPlatform);
            bool result = DoAdapterInit(config, adapterConfig);
            Log.i("Init[AdsAdapter] {0} {1}", adPlatform, result ? "done" : "failed");
            return result;
        }

        protected virtual bool DoAdapterInit(SDKConfig config, SDKAdapterConfig adapterConfig)
        {
            return false;
        }

        public virtual AdHandler CreateBannerHandler()
        {
            return null;
        }

        public virtual AdHandler CreateInterstitialHandler()
        {
            return null;
        }

        public virtual AdHandler CreateRewardVideoHandler()
        {
            return null;
        }

        public virtual AdHandler CreateSplashAdHandler()
        {
            return null;
        }

        public AdHandler CreateHandler(AdType adType)
        {
            switch (adType)
            {
                case AdType.Banner:
                    return CreateBannerHandler();
                case AdType.Interstitial:
                    return CreateInterstitialHandler();
                case AdType.RewardVideo:
                    return CreateRewardVideoHandler();
                case AdType.Splash:
                    return CreateSplashAdHandler();
            }
            return null;
        }
    }
}

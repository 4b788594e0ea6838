/*
 * Manages one ValviVex BannerAd for a banner slot. Preload builds and subscribes the view once,
 * then loads it. Show places it at a preset position or at a custom grid point. Refresh reloads
 * only while it is showing. Hide keeps the view, while DestryAD releases it. SDK callbacks are
 * forwarded to the parameterless handlers of AdBannerHandler.
 */
namespace Ixberex
{
    using ValviVex.Api;
    using UnityEngine;
    using System;

    public class ValviVexBannerHandler : AdBannerHandler
    {
        private BannerAd m_BannerView;

        /// <summary>
        /// Any state except Failed counts as ready, Loading included, so a banner still loading
        /// reports ready.
        /// </summary>
        public override bool isAdReady
        {
            get
            {
                return m_AdState != AdState.Failed;
            }
        }

        private float screenDensity
        {
            get
            {
                return Screen.dpi / 160.0f;
            }
        }

        protected override bool DoPreLoadAd()
        {
            // Without a unitID nothing is created or loaded. The view is built and subscribed to
            // once, and reused on later preloads.
            if (string.IsNullOrEmpty(m_Config.unitID))
            {
                return false;
            }
            if (m_BannerView == null)
            {
                m_BannerView = new BannerAd(ValviVexConfigUtil.GetAdUnitId(m_Config.unitID));
                m_BannerView.OnAdLoaded += HandleOnAdLoaded;
                m_BannerView.OnAdFailedToLoad += HandleOnAdFailedToLoad;
                m_BannerView.OnAdShown += HandleOnAdOpened;
                m_BannerView.OnAdClosed += HandleOnAdClosed;
            }

            m_BannerView.LoadAd();
            return true;
        }

        protected override bool DoShowAd()
        {
            // There is no wait for the load. Only a missing view, which means preload never ran or
            // DestryAD cleared it, makes show fail.
            if (m_BannerView == null)
            {
                return false;
            }
            m_IsShowing = true;
            if (m_AdInterface.adPosition == AdPosition.CustomDefine)
            {
                // For CustomDefine, the x and y of adCustomGrid are passed as Show's two
                // coordinates.
                Vector2Int grid = m_AdInterface.adCustomGrid;
                m_BannerView.Show(grid.x, grid.y);
            }
            else
            {
                m_BannerView.Show(ConvertAdPosition(m_AdInterface.adPosition));
            }
            return true;
        }

        /// <summary>
        /// m_IsShowing is set only in DoShowAd after its null check, and it is cleared before the
        /// view is nulled, so the view is non-null here whenever showing.
        /// </summary>
        protected override bool DoRefreshAd()
        {
            if (!m_IsShowing)
            {
                return false;
            }
            // Loading is set before the reload, so isAdReady stays true during a refresh.
            m_AdState = AdState.Loading;
            m_BannerView.LoadAd();
            return true;
        }

        /// <summary>
        /// After this, the next DoPreLoadAd builds and subscribes a fresh view.
        /// </summary>
        public void DestryAD()
        {
            if (m_BannerView == null)
            {
                return;
            }
            m_IsShowing = false;
            m_BannerView.Destroy();
            m_BannerView = null;
        }

        protected override void DoHideAd()
        {
            if (m_BannerView == null)
            {
                return;
            }
            // The view is hidden, not destroyed, so a later DoShowAd can show it again without a
            // reload.
            m_IsShowing = false;
            m_BannerView.Hide();
        }

        public override string ToString()
        {
            return "#WebeyeBanner:" + m_Config.id;
        }

        //  COMPLETE HANDLE
        protected void HandleOnAdLoaded(object sender, System.EventArgs args)
        {
            HandleOnAdLoaded();
        }

        protected void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
        {
            // The SDK error object is turned into a string for the base handler.
            HandleOnAdFailedToLoad(args.AdError.ToString());
        }

        protected void HandleOnAdClosed(object sender, System.EventArgs args)
        {
            HandleOnAdClosed();
        }

        protected void HandleOnAdOpened(object sender, System.EventArgs args)
        {
            HandleOnAdOpened();
        }

        /// <summary>
        /// Cast by integer value: AdPosition 2 becomes BannerAdPosition 2. Both enums must
        /// therefore number their positions the same way.
        /// </summary>
        protected static BannerAdPosition ConvertAdPosition(AdPosition position)
        {
            return (BannerAdPosition)((int)position);
        }
    }
}

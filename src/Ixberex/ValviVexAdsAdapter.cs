/*
 * Starts the ValviVex ads SDK from a ValviVexAdsConfig and hands out a new handler for banner,
 * interstitial, rewarded video and splash ads. During init it hooks the SDK's global tracker
 * events, so each load, show, click, close, completed video and reward becomes an analytics event.
 * One shared field dictionary is filled from the event's TrackerInfo and passed to
 * DataAnalysisMgr.
 */
namespace Ixberex
{
    using ValviVex.Api;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Starts ValviVex and supplies one handler per ad format. ValviVexAdsConfig.adapterClassName must
    /// name this class.
    /// </summary>
    public class ValviVexAdsAdapter : AbstractAdsAdapter
    {
        /// <summary>
        /// Static, so it holds the config from the latest DoAdapterInit call and is shared by every
        /// instance.
        /// </summary>
        public static ValviVexAdsConfig m_Config;

        static EventHandler<TrackerEventArgs> onAdClick;
        static EventHandler<TrackerEventArgs> onAdClose;
        static EventHandler<TrackerEventArgs> onAdRewarded;
        static EventHandler<TrackerEventArgs> onAdComplate;

        public ValviVexAdsAdapter()
        {

        }

        /// <summary>
        /// Returns true whenever it finishes without throwing. The config parameter is not read
        /// here.
        /// </summary>
        protected override bool DoAdapterInit(SDKConfig config, SDKAdapterConfig adapterConfig)
        {
            // adapterConfig must be a ValviVexAdsConfig. Any other type leaves m_Config null, and the
            // next line throws a NullReferenceException.
            m_Config = adapterConfig as ValviVexAdsConfig;
            var adAppID = m_Config.appIDAndroid;
            adAppID = ValviVexConfigUtil.GetAppId();
            // Trackers are attached before ValviVex.Init, so events from the first loads after init
            // already have handlers.
            RegisterTracker();
            
            // Consent is set to true without a condition, before Init.
            ValviVex.SetGdprConsent(true);
            // Init receives the ID from ValviVexConfigUtil.GetAppId.
            ValviVex.Init(adAppID);
            return true;
        }

        public override string adPlatform { get { return "valvivex"; } }

        /// <summary>
        /// Each Create call returns a new handler, and none is cached here, so calling twice gives
        /// two independent handlers.
        /// </summary>
        public override AdHandler CreateBannerHandler()
        {
            return new ValviVexBannerHandler();
        }

        public override AdHandler CreateInterstitialHandler()
        {
            return new ValviVexInterstitialHandler();
        }

        public override AdHandler CreateRewardVideoHandler()
        {
            return new ValviVexRewardedVideoHandler();
        }

        public override AdHandler CreateSplashAdHandler()
        {
            return new ValviVexSplashAdHandler();
        }

        /// <summary>
        /// Every call adds another set of handlers to the ValviVexTracker.Instance events. If it
        /// runs twice, each SDK event is reported twice.
        /// </summary>
        private void RegisterTracker()
        {
            // One dictionary is captured by every handler below and reused for each event.
            // SendAdEvent rewrites all five keys before sending, so no value from an earlier event
            // stays in the data sent.
            Dictionary<string,string> trackingInfo = new Dictionary<string, string>() 
            {
                 {DataAnalysisDefine.AF_SDK_ECPM,string.Empty},
                 {DataAnalysisDefine.AF_SDK_NAME,string.Empty},
                 {DataAnalysisDefine.AF_PID,string.Empty},
                 {DataAnalysisDefine.W_AD_SOURCE,string.Empty},
                 {DataAnalysisDefine.W_AD_CLICK_TYPE,string.Empty},
            };
            ValviVexTracker.Instance.OnAdRequest += (sender, args) =>
            {
                SendAdEvent(DataAnalysisDefine.W_AD_REQUEST, trackingInfo, args.TrackerInfo);
            };

            ValviVexTracker.Instance.OnAdLoaded += (sender, args) =>
            {
                // A successful load is reported as a fill event.
                SendAdEvent(DataAnalysisDefine.W_AD_FILL, trackingInfo, args.TrackerInfo);
            };

            ValviVexTracker.Instance.OnAdShown += (sender, args) =>
            {
            };

            // The show analytics event comes from OnAdCallShow.
            ValviVexTracker.Instance.OnAdCallShow += (sender, args) =>
            {
                SendAdEvent(DataAnalysisDefine.W_AD_SHOW,trackingInfo, args.TrackerInfo);
            };

            ValviVexTracker.Instance.OnAdClicked += (sender, args) =>
            {
                 SendAdEvent(DataAnalysisDefine.W_AD_CLICK,trackingInfo,  args.TrackerInfo);
            };

            ValviVexTracker.Instance.OnAdClosed += (sender, args) =>
            {
               SendAdEvent(DataAnalysisDefine.W_AD_CLOSE,trackingInfo, args.TrackerInfo);
            };

            ValviVexTracker.Instance.OnAdFailedToLoad += (sender, args) =>
            {
                
            };

            ValviVexTracker.Instance.OnVideoStarted += (sender, args) =>
            {
               
            };

            // The impression event is sent when the video completes, not when the ad is shown.
            ValviVexTracker.Instance.OnVideoCompleted += (sender, args) =>
            {
               SendAdEvent(DataAnalysisDefine.W_AD_IMP,trackingInfo,  args.TrackerInfo);
            };

            ValviVexTracker.Instance.OnRewarded += (sender, args) =>
            {
               SendAdEvent(DataAnalysisDefine.W_AD_REWARD, trackingInfo, args.TrackerInfo);
            };

            ValviVexTracker.Instance.OnRewardFailed += (sender, args) =>
            {
              
            };
        }
        
        /// <summary>
        /// Overwrites each key in dict with values from info, then sends dict under eventID. dict
        /// must already hold the keys that are read later. Any TrackerInfo getter that throws stops
        /// the event from being sent.
        /// </summary>
        private void SendAdEvent(string eventID,Dictionary<string,string> dict,TrackerInfo info)
        {
            dict[DataAnalysisDefine.AF_SDK_ECPM] = info.GeteCPM().ToString();
            dict[DataAnalysisDefine.AF_PID] = info.GetLineitemAdUnitId();
            dict[DataAnalysisDefine.W_AD_SOURCE] = info.GetAdUnitId();
            dict[DataAnalysisDefine.W_AD_CLICK_TYPE] =info.GetAdType().ToString();
            // The SDK network ID is mapped to the app's own platform index before it becomes a
            // string.
            dict[DataAnalysisDefine.AF_SDK_NAME] = DataAnalysisDefine.GetPlatformIndexByValvivexIndex( info.GetNetworkId()).ToString();
            DataAnalysisMgr.S.CustomEventDic(eventID, dict);
        }
    }
}

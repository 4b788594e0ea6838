namespace Ixberex
{
    /// <summary>
    /// Analytics event names and parameter keys for the ad events ValviVexAdsAdapter reports.
    /// </summary>
    public static class DataAnalysisDefine
    {
        // Parameter keys.
        public const string AF_SDK_ECPM = "af_sdk_ecpm";
        public const string AF_SDK_NAME = "af_sdk_name";
        public const string AF_PID = "af_pid";
        public const string W_AD_SOURCE = "w_ad_source";
        public const string W_AD_CLICK_TYPE = "w_ad_click_type";

        // Ad events.
        public const string W_AD_REQUEST = "w_ad_request";
        public const string W_AD_FILL = "w_ad_fill";
        public const string W_AD_SHOW = "w_ad_show";
        public const string W_AD_CLICK = "w_ad_click";
        public const string W_AD_CLOSE = "w_ad_close";
        public const string W_AD_IMP = "w_ad_imp";
        public const string W_AD_REWARD = "w_ad_reward";

        /// <summary>
        /// The analytics platform index of an ad network the SDK reports by its network id. No
        /// other numbering is known here, so the index is the network id itself.
        /// </summary>
        public static int GetPlatformIndexByValvivexIndex(int networkId)
        {
            return networkId;
        }
    }
}

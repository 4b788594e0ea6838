using System.Collections.Generic;

namespace Ixberex
{
    /// <summary>
    /// The SDK settings: crash reporting, the ad SDK and the ad placements. The values are the
    /// project's; there is no config asset, so they are set here.
    /// </summary>
    public class SDKConfig : TSingleton<SDKConfig>
    {
        public BuglyConfig buglyConfig = new BuglyConfig
        {
            isEnable = true,
            isDebugMode = false,
            buglyID_Android = string.Empty,
            buglyID_iOS = string.Empty,
        };

        public ValviVexAdsConfig adsConfig = new ValviVexAdsConfig
        {
            isEnable = true,
            isDebugMode = false,
            appIDAndroid = string.Empty,
            appIDIos = string.Empty,
        };

        // The placements the game shows: the rewarded video "MainReward" and the interstitial "MainInter".
        public List<AdInterface> adInterfaces = new List<AdInterface>
        {
            new AdInterface("MainReward", AdType.RewardVideo, new AdConfig("MainReward", "MainReward")),
            new AdInterface("MainInter", AdType.Interstitial, new AdConfig("MainInter", "MainInter")),
        };

        public SDKConfig()
        {
        }
    }
}

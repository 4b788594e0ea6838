using System.Collections;
using System.Reflection;
using Ixberex;
using SydaTia.Game;
using ValviVex.Common;
using Xunit;

namespace Game.Tests
{
    /// <summary>Rewarded ads from game code through AdsMgr, the handler and the editor client (issue 7).</summary>
    public class FrameworkAdsTests
    {
        // SpeedUpPanel's ad button: the editor ad reports completion and reward, the reward is applied
        // once; with the ad unit not ready the same button gives nothing.
        [Fact]
        public void RewardedAd_FromSpeedUpPanel_RewardsOnce_AndNothingWhenNotReady()
        {
            GameHarness.NewGame();
            GameHarness.Boot();
            GameHarness.Click("m_BtnSpeedUp");
            long before = TimerControllMgr.S.LeftSpeedTime;

            GameHarness.Click("m_BtnAd");
            long after = TimerControllMgr.S.LeftSpeedTime;
            Assert.InRange(after, before + 149, before + 150);
            Assert.True(GameExtensions.IsRewardReady("RewardScene2"));   // the next ad is loaded

            EmptyRewardedAdUnits();
            Assert.False(GameExtensions.IsRewardReady("RewardScene2"));
            GameHarness.Click("m_BtnAd");
            Assert.InRange(TimerControllMgr.S.LeftSpeedTime, after - 1, after);
        }

        // A banner preloaded again reuses its view and hears each of its loads once.
        [Fact]
        public void Banner_PreloadedTwice_HandlesEachLoadOnce()
        {
            CountingBanner banner = new CountingBanner();
            banner.InitHandler(new AdConfig("Banner", "MainBanner"), null);
            banner.PreLoadAd();
            banner.PreLoadAd();
            Assert.Equal(2, banner.loads);
        }

        private class CountingBanner : ValviVexBannerHandler
        {
            public int loads;

            protected override void HandleOnAdLoaded()
            {
                loads++;
                base.HandleOnAdLoaded();
            }
        }

        /// <summary>The SDK has no ad for the rewarded placement's units (their clients destroyed).</summary>
        private static void EmptyRewardedAdUnits()
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            IDictionary handlers = (IDictionary)typeof(AdsMgr).GetField("m_Handlers", flags).GetValue(AdsMgr.S);
            foreach (object handler in (IEnumerable)handlers[Define.AD_PLACEMENT_REWARD])
            {
                object ad = handler.GetType().GetField("m_RewardVideoAd", flags).GetValue(handler);
                ((IRewardedVideoClient)ad.GetType().GetField("m_Client", flags).GetValue(ad)).Destroy();
            }
        }
    }
}

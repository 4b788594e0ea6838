// Stand-in for the ValviVex ad SDK's editor rewarded video UnityEditor.Platforms.RewardedVideoClient:
// loads at once; on show raises opened, video started, completed, rewarded, then closed (so the
// game's reward code runs), then loads the next one at once. Nothing is paid.
using System;
using ValviVex.Api;
using ValviVex.Common;
using ValviVex.Common.Utils;

namespace UnityEditor.Platforms
{
    public class RewardedVideoClient : InterstitialClient, IRewardedVideoClient
    {
        public event EventHandler<EventArgs> OnVideoStarted;
        public event EventHandler<EventArgs> OnVideoCompleted;
        public event EventHandler<RewardedEventArgs> OnRewarded;
        public event EventHandler<EventArgs> OnRewardFailed;

        public RewardedVideoClient(string adUnitId) : base(adUnitId, "RewardedVideo", ValviVexTrackerClient.AD_TYPE_REWARDED_VIDEO)
        {
        }

        protected override void OnShown()
        {
            Track(nameof(IValviVexTrackerClient.OnVideoStarted));
            Raise(OnVideoStarted);
            Track(nameof(IValviVexTrackerClient.OnVideoCompleted));
            Raise(OnVideoCompleted);
            Track(nameof(IValviVexTrackerClient.OnRewarded));
            if (OnRewarded != null)
            {
                RewardedEventArgs args = new RewardedEventArgs
                {
                    RewardItem = new RewardItem(new RewardItemClient("editor", 1))
                };
                OnRewarded(this, args);
            }
        }
    }
}

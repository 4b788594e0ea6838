// Stand-in for the ValviVex ad SDK's IRewardedVideoClient (ValviVex.Common): the shape the Android
// and iOS RewardedVideoClient classes implement.
using System;
using ValviVex.Api;

namespace ValviVex.Common
{
    public interface IRewardedVideoClient
    {
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<EventArgs> OnAdShown;

        event EventHandler<EventArgs> OnAdClicked;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnVideoStarted;

        event EventHandler<EventArgs> OnVideoCompleted;

        event EventHandler<RewardedEventArgs> OnRewarded;

        event EventHandler<EventArgs> OnRewardFailed;

        void SetCL(int cacheCount);

        void LoadAd();

        bool IsReady();

        void Show();

        void Show(params int[] networkIds);

        void Destroy();
    }
}

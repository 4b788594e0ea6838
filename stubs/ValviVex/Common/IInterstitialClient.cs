// Stand-in for the ValviVex ad SDK's IInterstitialClient (ValviVex.Common): the shape the Android
// and iOS InterstitialClient classes implement.
using System;
using ValviVex.Api;

namespace ValviVex.Common
{
    public interface IInterstitialClient
    {
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<EventArgs> OnAdShown;

        event EventHandler<EventArgs> OnAdClicked;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        void SetCL(int cacheCount);

        void LoadAd();

        bool IsReady();

        void Show();

        void Show(params int[] networkIds);

        void Destroy();
    }
}

// Stand-in for the ValviVex ad SDK's IBannerClient (ValviVex.Common): the shape of the platform
// banner clients (iOS BannerClient).
using System;
using ValviVex.Api;

namespace ValviVex.Common
{
    public interface IBannerClient
    {
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<EventArgs> OnAdShown;

        event EventHandler<EventArgs> OnAdClicked;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        void LoadAd();

        bool IsReady();

        void Show(BannerAdPosition position);

        void Show(BannerAdPosition position, params int[] networkIds);

        void Show(int x, int y);

        void Show(int x, int y, params int[] networkIds);

        void Hide();

        void SetPosition(BannerAdPosition position);

        void SetPosition(int x, int y);

        void Destroy();
    }
}

// Stand-in for the ValviVex ad SDK's Android BannerClient (ValviVex.Platforms.Android), named by
// ClientFactory for Android builds. Plainest form: a banner needs an Android device, so each call throws.
using System;
using ValviVex.Api;
using ValviVex.Common;

namespace ValviVex.Platforms.Android
{
    public class BannerClient : IBannerClient
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdShown;
        public event EventHandler<EventArgs> OnAdClicked;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public BannerClient(string adUnitId)
        {
            throw NeedsDevice();
        }

        public void LoadAd() { throw NeedsDevice(); }

        public bool IsReady() { throw NeedsDevice(); }

        public void Show(BannerAdPosition position) { throw NeedsDevice(); }

        public void Show(BannerAdPosition position, params int[] networkIds) { throw NeedsDevice(); }

        public void Show(int x, int y) { throw NeedsDevice(); }

        public void Show(int x, int y, params int[] networkIds) { throw NeedsDevice(); }

        public void Hide() { throw NeedsDevice(); }

        public void SetPosition(BannerAdPosition position) { throw NeedsDevice(); }

        public void SetPosition(int x, int y) { throw NeedsDevice(); }

        public void Destroy() { throw NeedsDevice(); }

        private static Exception NeedsDevice()
        {
            return new PlatformNotSupportedException("The ValviVex banner needs an Android device.");
        }
    }
}

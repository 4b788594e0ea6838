// Stand-in for the ValviVex ad SDK's Android BannerClient (ValviVex.Platforms.Android), named by
// ClientFactory for Android builds. Plainest form over the Java BannerAdView, shaped like the
// Android interstitial client. Runs only on a device.
using System;
using UnityEngine;
using ValviVex.Api;
using ValviVex.Common;

namespace ValviVex.Platforms.Android
{
    public class BannerClient : AndroidJavaProxy, IBannerClient
    {
        private AndroidJavaObject mBannerView;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdShown;
        public event EventHandler<EventArgs> OnAdClicked;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public BannerClient(string adUnitId)
            : base(Utils.AdListenerClassName)
        {
            var activity = new AndroidJavaClass(Utils.UnityActivityClassName)
                .GetStatic<AndroidJavaObject>("currentActivity");
            mBannerView = new AndroidJavaObject(Utils.BannerAdClassName, activity);
            mBannerView.Call("setAdUnitId", adUnitId);
            mBannerView.Call("setAdListener", this);
        }

        public void LoadAd()
        {
            mBannerView.Call("loadAd");
        }

        public bool IsReady()
        {
            return mBannerView.Call<bool>("isReady");
        }

        public void Show(BannerAdPosition position)
        {
            mBannerView.Call("showUnity", (int)position);
        }

        public void Show(BannerAdPosition position, params int[] networkIds)
        {
            mBannerView.Call("showUnity", (int)position, Utils.ToJavaArray(networkIds));
        }

        public void Show(int x, int y)
        {
            mBannerView.Call("showUnity", x, y);
        }

        public void Show(int x, int y, params int[] networkIds)
        {
            mBannerView.Call("showUnity", x, y, Utils.ToJavaArray(networkIds));
        }

        public void Hide()
        {
            mBannerView.Call("hide");
        }

        public void SetPosition(BannerAdPosition position)
        {
            mBannerView.Call("setPosition", (int)position);
        }

        public void SetPosition(int x, int y)
        {
            mBannerView.Call("setPosition", x, y);
        }

        public void Destroy()
        {
            mBannerView.Call("destroy");
        }

        public void onAdLoaded()
        {
            if (null != OnAdLoaded)
            {
                OnAdLoaded(this, EventArgs.Empty);
            }
        }

        public void onAdShown()
        {
            if (null != OnAdShown)
            {
                OnAdShown(this, EventArgs.Empty);
            }
        }

        public void onAdClicked()
        {
            if (null != OnAdClicked)
            {
                OnAdClicked(this, EventArgs.Empty);
            }
        }

        public void onAdClosed()
        {
            if (null != OnAdClosed)
            {
                OnAdClosed(this, EventArgs.Empty);
            }
        }

        public void onAdFailedToLoad(AndroidJavaObject adError)
        {
            if (null != OnAdFailedToLoad)
            {
                AdFailedToLoadEventArgs args = new AdFailedToLoadEventArgs
                {
                    AdError = new AdError(new AdErrorClient(adError))
                };
                OnAdFailedToLoad(this, args);
            }
        }
    }
}

/*
 * Wraps a Java interstitial ad object through Unity's JNI bridge and turns its listener callbacks
 * into C# events. The constructor creates the Java ad for the current Unity activity, sets the ad
 * unit id, and then registers this object as the ad's listener. Load, readiness, show and destroy
 * calls go straight to the Java object. The Java side calls the lowercase on... methods by name
 * through AndroidJavaProxy, and each one raises its matching event only if a handler is attached.
 */
using System;
using UnityEngine;
using ValviVex.Api;
using ValviVex.Common;

namespace ValviVex.Platforms.Android
{
    public class InterstitialClient : AndroidJavaProxy, IInterstitialClient
    {
        private AndroidJavaObject mInterstitialAd;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdShown;
        public event EventHandler<EventArgs> OnAdClicked;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public InterstitialClient(string adUnitId)
            : base(Utils.AdListenerClassName)
        {
            var activity = new AndroidJavaClass(Utils.UnityActivityClassName)
                .GetStatic<AndroidJavaObject>("currentActivity");
            mInterstitialAd = new AndroidJavaObject(Utils.InterstitialAdClassName, activity);
            mInterstitialAd.Call("setAdUnitId", adUnitId);
            // Passing this works because the proxy implements the Java listener interface named in
            // the base constructor call.
            mInterstitialAd.Call("setAdListener", this);
        }

        public void SetCL(int cacheCount)
        {
            mInterstitialAd.Call("setCL", cacheCount);
        }

        public void LoadAd()
        {
            mInterstitialAd.Call("loadAd");
        }

        public bool IsReady()
        {
            return mInterstitialAd.Call<bool>("isReady");
        }

        public void Show()
        {
            mInterstitialAd.Call("show");
        }

        public void Show(params int[] networkIds)
        {
            // The ids reach Java as a boxed Integer[] built by Utils.ToJavaArray, not as a
            // primitive int[].
            mInterstitialAd.Call("show", Utils.ToJavaArray(networkIds));
        }

        public void Destroy()
        {
            mInterstitialAd.Call("destroy");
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

        /// <summary>
        /// The Java error is wrapped first in AdErrorClient and then in the public AdError, and
        /// nothing is built when no handler is subscribed.
        /// </summary>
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

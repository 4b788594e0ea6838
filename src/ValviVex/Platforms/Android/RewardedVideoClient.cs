/*
 * Rewarded-video counterpart of the interstitial wrapper. It creates a Java rewarded video ad for
 * the current Unity activity, sets its ad unit id, registers itself as the listener, and forwards
 * load, readiness, show and destroy calls. The Java listener interface named in the base
 * constructor drives the lowercase callback methods. These raise C# events for load, show, click,
 * close and load failure, and also for video start, video completion, reward and reward failure.
 * Payload objects from Java are wrapped only when a handler is subscribed.
 */
using System;
using UnityEngine;
using ValviVex.Api;
using ValviVex.Common;

namespace ValviVex.Platforms.Android
{
    public class RewardedVideoClient : AndroidJavaProxy, IRewardedVideoClient
    {
        private AndroidJavaObject mRewardedVideoAd;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdShown;
        public event EventHandler<EventArgs> OnAdClicked;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnVideoStarted;
        public event EventHandler<EventArgs> OnVideoCompleted;
        public event EventHandler<RewardedEventArgs> OnRewarded;
        public event EventHandler<EventArgs> OnRewardFailed;

        public RewardedVideoClient(string adUnitId)
            : base(Utils.RewardedVideoAdListenerClassName)
        {
            var activity = new AndroidJavaClass(Utils.UnityActivityClassName)
                .GetStatic<AndroidJavaObject>("currentActivity");
            mRewardedVideoAd = new AndroidJavaObject(Utils.RewardedVideoAdClassName, activity);
            mRewardedVideoAd.Call("setAdUnitId", adUnitId);
            // Registering this proxy is what routes the Java callbacks into the on... methods
            // below, so it must happen before any load is requested.
            mRewardedVideoAd.Call("setAdListener", this);
        }

        public void SetCL(int cacheCount)
        {
            mRewardedVideoAd.Call("setCL", cacheCount);
        }

        public void LoadAd()
        {
            mRewardedVideoAd.Call("loadAd");
        }

        public bool IsReady()
        {
            return mRewardedVideoAd.Call<bool>("isReady");
        }

        public void Show()
        {
            mRewardedVideoAd.Call("show");
        }

        public void Show(params int[] networkIds)
        {
            // Ids are boxed into a Java Integer[] by Utils.ToJavaArray, so calling Show() with no
            // ids uses the other overload and never passes an empty array.
            mRewardedVideoAd.Call("show", Utils.ToJavaArray(networkIds));
        }

        public void Destroy()
        {
            mRewardedVideoAd.Call("destroy");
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
                var args = new AdFailedToLoadEventArgs
                {
                    AdError = new AdError(new AdErrorClient(adError))
                };
                OnAdFailedToLoad(this, args);
            }
        }

        /// <summary>
        /// Video start and completion arrive as separate callbacks from reward delivery, so a
        /// completed video and a granted reward are reported independently.
        /// </summary>
        public void onVideoStarted()
        {
            if (null != OnVideoStarted)
            {
                OnVideoStarted(this, EventArgs.Empty);
            }
        }

        public void onVideoCompleted()
        {
            if (null != OnVideoCompleted)
            {
                OnVideoCompleted(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The Java reward item is wrapped in RewardItemClient, whose getters call back into Java,
        /// and then in the public RewardItem handed to subscribers.
        /// </summary>
        public void onRewarded(AndroidJavaObject rewardItem)
        {
            if (null != OnRewarded)
            {
                var args = new RewardedEventArgs
                {
                    RewardItem = new RewardItem(new RewardItemClient(rewardItem))
                };
                OnRewarded(this, args);
            }
        }

        public void onRewardFailed()
        {
            if (null != OnRewardFailed)
            {
                OnRewardFailed(this, EventArgs.Empty);
            }
        }
    }
}

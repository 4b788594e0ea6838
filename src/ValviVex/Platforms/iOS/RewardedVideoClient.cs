/*
 * Wraps a native rewarded video ad and turns its native notifications into C# events. The
 * constructor pins this instance in a GCHandle, gives the handle's pointer to the native ad as the
 * client pointer, and registers nine static callbacks. Each callback turns that pointer back into
 * the instance and raises the matching event only when it has subscribers. Load, readiness, cache
 * and show calls forward the stored native ad pointer. Teardown runs in a fixed order: Destroy
 * releases the native ad through the property setter, then Dispose frees the handle.
 */
using System;
using System.Runtime.InteropServices;
using AOT;
using ValviVex.Api;
using ValviVex.Common;
using ValviVex.Common.Utils;

namespace ValviVex.Platforms.iOS
{
    public class RewardedVideoClient : IRewardedVideoClient
    {
        /// <summary>
        /// Native ad object; every forwarding method passes it as its first argument, and the
        /// property setter below releases it.
        /// </summary>
        private IntPtr mRewardedVideoAdPtr;

        /// <summary>
        /// Pointer form of the GCHandle to this instance; native code passes it back as the first
        /// argument of every callback.
        /// </summary>
        private IntPtr mRewardedVideoClientPtr;

        public event EventHandler<EventArgs> OnAdLoaded;

        public event EventHandler<EventArgs> OnAdShown;

        public event EventHandler<EventArgs> OnAdClicked;

        public event EventHandler<EventArgs> OnAdClosed;

        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public event EventHandler<EventArgs> OnVideoStarted;

        public event EventHandler<EventArgs> OnVideoCompleted;

        public event EventHandler<RewardedEventArgs> OnRewarded;

        public event EventHandler<EventArgs> OnRewardFailed;

        public RewardedVideoClient(string placementName)
        {
            // The handle must exist before the native ad is created because its pointer is the
            // creation argument; a default GCHandle keeps this object reachable until Dispose
            // frees it.
            mRewardedVideoClientPtr = (IntPtr)GCHandle.Alloc(this);
            mRewardedVideoAdPtr = Externs.WellaTiaCreateRewardedVideoAd(mRewardedVideoClientPtr, placementName);
            // Static methods are registered because native code cannot call instance methods
            // through AOT; the argument order must match the native registration function's
            // parameter order.
            Externs.WellaTiaSetRewardedVideoAdCallbacks(mRewardedVideoAdPtr,
                RewardedVideoDidReceiveAdCallback,
                RewardedVideoDidOpenCallback,
                RewardedVideoWillLeaveApplicationCallback,
                RewardedVideoDidCloseCallback,
                RewardedVideoDidFailToReceiveAdWithErrorCallback,
                RewardedVideoDidStartCallback,
                RewardedVideoDidCompleteCallback,
                RewardedVideoDidRewardCallback,
                RewardedVideoDidFailedToRewardCallback);
        }

        /// <summary>
        /// The setter hands the old pointer to the native release before storing the new one, so
        /// assigning IntPtr.Zero releases the ad.
        /// </summary>
        private IntPtr RewardedVideoAdPtr
        {
            get { return mRewardedVideoAdPtr; }
            set
            {
                Externs.WellaTiaRelease(mRewardedVideoAdPtr);
                mRewardedVideoAdPtr = value;
            }
        }

        /// <summary>
        /// Forwards the count unchanged to the native ad.
        /// </summary>
        public void SetCL(int cacheCount)
        {
            Externs.WellaTiaSetRewardedVideoAdCL(mRewardedVideoAdPtr, cacheCount);
        }

        public void LoadAd()
        {
            Externs.WellaTiaLoadRewardedVideoAd(mRewardedVideoAdPtr);
        }

        public bool IsReady()
        {
            return Externs.WellaTiaIsRewardedVideoAdReady(mRewardedVideoAdPtr);
        }

        public void Show()
        {
            Externs.WellaTiaShowRewardedVideoAd(mRewardedVideoAdPtr);
        }

        /// <summary>
        /// With params, calling Show() with no ids picks the overload above; an explicit empty
        /// array reaches this overload and is passed through as is.
        /// </summary>
        public void Show(params int[] networkIds)
        {
            Externs.WellaTiaShowRewardedVideoAdInNetworks(mRewardedVideoAdPtr, networkIds);
        }

        /// <summary>
        /// Releases only the native ad; the GCHandle stays allocated until Dispose.
        /// </summary>
        public void Destroy()
        {
            RewardedVideoAdPtr = IntPtr.Zero;
        }

        public void Dispose()
        {
            Destroy();
            // The zero check and the reset below keep a second Dispose from freeing the same
            // handle twice.
            if (mRewardedVideoClientPtr != IntPtr.Zero)
            {
                ((GCHandle)mRewardedVideoClientPtr).Free();
                mRewardedVideoClientPtr = IntPtr.Zero;
            }
            // Stops the finalizer from repeating this work after an explicit Dispose.
            GC.SuppressFinalize(this);
        }

        ~RewardedVideoClient()
        {
            Dispose();
        }

        /// <summary>
        /// The attribute names the delegate type whose signature native code uses to call this
        /// static method on AOT platforms.
        /// </summary>
        [MonoPInvokeCallback(typeof(WellaTiaRewardVideoDidReceiveAdCallback))]
        private static void RewardedVideoDidReceiveAdCallback(IntPtr rewardedVideoClient)
        {
            // The pointer is the GCHandle pointer from the constructor, so this recovers the
            // instance that registered the callback.
            var client = IntPtrToRewardedVideoClient(rewardedVideoClient);
            // With no subscribers the native notification is dropped and no event args are built.
            if (client.OnAdLoaded != null)
            {
                client.OnAdLoaded(client, EventArgs.Empty);
            }
        }

        [MonoPInvokeCallback(typeof(WellaTiaRewardVideoDidOpenCallback))]
        private static void RewardedVideoDidOpenCallback(IntPtr rewardedVideoClient)
        {
            var client = IntPtrToRewardedVideoClient(rewardedVideoClient);
            if (client.OnAdShown != null)
            {
                client.OnAdShown(client, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The native leave-application notification is raised as OnAdClicked.
        /// </summary>
        [MonoPInvokeCallback(typeof(WellaTiaRewardVideoWillLeaveApplicationCallback))]
        private static void RewardedVideoWillLeaveApplicationCallback(IntPtr rewardedVideoClient)
        {
            var client = IntPtrToRewardedVideoClient(rewardedVideoClient);
            if (client.OnAdClicked != null)
            {
                client.OnAdClicked(client, EventArgs.Empty);
            }
        }

        [MonoPInvokeCallback(typeof(WellaTiaRewardVideoDidCloseCallback))]
        private static void RewardedVideoDidCloseCallback(IntPtr rewardedVideoClient)
        {
            var client = IntPtrToRewardedVideoClient(rewardedVideoClient);
            if (client.OnAdClosed != null)
            {
                client.OnAdClosed(client, EventArgs.Empty);
            }
        }

        [MonoPInvokeCallback(typeof(WellaTiaRewardVideoDidFailToReceiveAdWithErrorCallback))]
        private static void RewardedVideoDidFailToReceiveAdWithErrorCallback(IntPtr rewardedVideoClient,
            int errorCode,
            string errorMessage)
        {
            var client = IntPtrToRewardedVideoClient(rewardedVideoClient);
            if (client.OnAdFailedToLoad != null)
            {
                // The code and message are wrapped in an AdErrorClient and then an AdError only
                // when a handler exists, so errors with no listener allocate nothing.
                var eventArgs = new AdFailedToLoadEventArgs
                {
                    AdError = new AdError(new AdErrorClient(errorCode, errorMessage))
                };
                client.OnAdFailedToLoad(client, eventArgs);
            }
        }

        [MonoPInvokeCallback(typeof(WellaTiaRewardVideoDidStartCallback))]
        private static void RewardedVideoDidStartCallback(IntPtr rewardedVideoClient)
        {
            var client = IntPtrToRewardedVideoClient(rewardedVideoClient);
            if (client.OnVideoStarted != null)
            {
                client.OnVideoStarted(client, EventArgs.Empty);
            }
        }

        [MonoPInvokeCallback(typeof(WellaTiaRewardVideoDidCompleteCallback))]
        private static void RewardedVideoDidCompleteCallback(IntPtr rewardedVideoClient)
        {
            var client = IntPtrToRewardedVideoClient(rewardedVideoClient);
            if (client.OnVideoCompleted != null)
            {
                client.OnVideoCompleted(client, EventArgs.Empty);
            }
        }

        [MonoPInvokeCallback(typeof(WellaTiaRewardVideoDidRewardCallback))]
        private static void RewardedVideoDidRewardCallback(IntPtr rewardedVideoClient,
            string rewardType,
            int rewardAmount)
        {
            var client = IntPtrToRewardedVideoClient(rewardedVideoClient);
            if (client.OnRewarded != null)
            {
                // The reward is wrapped twice; for example, ("coins", 10) yields a RewardItem
                // whose client returns "coins" from GetRewardType and 10 from GetAmount.
                var eventArgs = new RewardedEventArgs
                {
                    RewardItem = new RewardItem(new RewardItemClient(rewardType, rewardAmount))
                };
                client.OnRewarded(client, eventArgs);
            }
        }

        [MonoPInvokeCallback(typeof(WellaTiaRewardVideoDidFailedToRewardCallback))]
        private static void RewardedVideoDidFailedToRewardCallback(IntPtr rewardedVideoClient)
        {
            var client = IntPtrToRewardedVideoClient(rewardedVideoClient);
            if (client.OnRewardFailed != null)
            {
                client.OnRewardFailed(client, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Casting the IntPtr back to a GCHandle recovers the handle; `as` gives null if the target
        /// is not a RewardedVideoClient.
        /// </summary>
        private static RewardedVideoClient IntPtrToRewardedVideoClient(IntPtr rewardedVideoClient)
        {
            return ((GCHandle)rewardedVideoClient).Target as RewardedVideoClient;
        }

        /// <summary>
        /// These delegate types set the parameter lists the native side must call with; each one
        /// has the client pointer first.
        /// </summary>
        internal delegate void WellaTiaRewardVideoDidCloseCallback(IntPtr rewardBasedVideoAdClient);

        internal delegate void WellaTiaRewardVideoDidCompleteCallback(IntPtr rewardBasedVideoAdClient);

        internal delegate void WellaTiaRewardVideoDidFailToReceiveAdWithErrorCallback(IntPtr rewardBasedVideoClient,
            int errorCode,
            string errorMessage);

        internal delegate void WellaTiaRewardVideoDidFailedToRewardCallback(IntPtr rewardBasedVideoAdClient);

        internal delegate void WellaTiaRewardVideoDidOpenCallback(IntPtr rewardBasedVideoAdClient);

        internal delegate void WellaTiaRewardVideoDidReceiveAdCallback(IntPtr rewardBasedVideoAdClient);

        internal delegate void WellaTiaRewardVideoDidRewardCallback(IntPtr rewardBasedVideoAdClient, string rewardType,
            int rewardAmount);

        internal delegate void WellaTiaRewardVideoDidStartCallback(IntPtr rewardBasedVideoAdClient);

        internal delegate void WellaTiaRewardVideoWillLeaveApplicationCallback(IntPtr rewardBasedVideoAdClient);
    }
}

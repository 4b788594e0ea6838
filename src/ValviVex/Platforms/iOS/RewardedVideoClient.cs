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
        private IntPtr mRewardedVideoAdPtr;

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
            mRewardedVideoClientPtr = (IntPtr)GCHandle.Alloc(this);
            mRewardedVideoAdPtr = Externs.WeMobCreateRewardedVideoAd(mRewardedVideoClientPtr, placementName);
            Externs.WeMobSetRewardedVideoAdCallbacks(mRewardedVideoAdPtr,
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

        private IntPtr RewardedVideoAdPtr
        {
            get { return mRewardedVideoAdPtr; }
            set
            {
                Externs.WeMobRelease(mRewardedVideoAdPtr);
                mRewardedVideoAdPtr = value;
            }
        }

        public void SetCL(int cacheCount)
        {
            Externs.WeMobSetRewardedVideoAdCL(mRewardedVideoAdPtr, cacheCount);
        }

        public void LoadAd()
        {
            Externs.WeMobLoadRewardedVideoAd(mRewardedVideoAdPtr);
        }

        public bool IsReady()
        {
            return Externs.WeMobIsRewardedVideoAdReady(mRewardedVideoAdPtr);
        }

        public void Show()
        {
            Externs.WeMobShowRewardedVideoAd(mRewardedVideoAdPtr);
        }

        public void Show(params int[] networkIds)
        {
            Externs.WeMobShowRewardedVideoAdInNetworks(mRewardedVideoAdPtr, networkIds);
        }

        public void Destroy()
        {
            mRewardedVideoAdPtr = IntPtr.Zero;
        }

        public void Dispose()
        {
            Destroy();
            ((GCHandle)mRewardedVideoClientPtr).Free();
        }

        ~RewardedVideoClient()
        {
            Dispose();
        }

        [MonoPInvokeCallback(typeof(WeMobRewardVideoDidReceiveAdCallback))]
        private static void RewardedVideoDidReceiveAdCallback(IntPtr rewardedVideoClient)
        {
            var client = IntPtrToRewardedVideoClient(rewardedVideoClient);
            if (client.OnAdLoaded != null)
            {
                client.OnAdLoaded(client, EventArgs.Empty);
            }
        }

        [MonoPInvokeCallback(typeof(WeMobRewardVideoDidOpenCallback))]
        private static void RewardedVideoDidOpenCallback(IntPtr rewardedVideoClient)
        {
            var client = IntPtrToRewardedVideoClient(rewardedVideoClient);
            if (client.OnAdShown != null)
            {
                client.OnAdShown(client, EventArgs.Empty);
            }
        }

        [MonoPInvokeCallback(typeof(WeMobRewardVideoWillLeaveApplicationCallback))]
        private static void RewardedVideoWillLeaveApplicationCallback(IntPtr rewardedVideoClient)
        {
            var client = IntPtrToRewardedVideoClient(rewardedVideoClient);
            if (client.OnAdClicked != null)
            {
                client.OnAdClicked(client, EventArgs.Empty);
            }
        }

        [MonoPInvokeCallback(typeof(WeMobRewardVideoDidCloseCallback))]
        private static void RewardedVideoDidCloseCallback(IntPtr rewardedVideoClient)
        {
            var client = IntPtrToRewardedVideoClient(rewardedVideoClient);
            if (client.OnAdClosed != null)
            {
                client.OnAdClosed(client, EventArgs.Empty);
            }
        }

        [MonoPInvokeCallback(typeof(WeMobRewardVideoDidFailToReceiveAdWithErrorCallback))]
        private static void RewardedVideoDidFailToReceiveAdWithErrorCallback(IntPtr rewardedVideoClient,
            int errorCode,
            string errorMessage)
        {
            var client = IntPtrToRewardedVideoClient(rewardedVideoClient);
            if (client.OnAdFailedToLoad != null)
            {
                var eventArgs = new AdFailedToLoadEventArgs
                {
                    AdError = new AdError(new AdErrorClient(errorCode, errorMessage))
                };
                client.OnAdFailedToLoad(client, eventArgs);
            }
        }

        [MonoPInvokeCallback(typeof(WeMobRewardVideoDidStartCallback))]
        private static void RewardedVideoDidStartCallback(IntPtr rewardedVideoClient)
        {
            var client = IntPtrToRewardedVideoClient(rewardedVideoClient);
            if (client.OnVideoStarted != null)
            {
                client.OnVideoStarted(client, EventArgs.Empty);
            }
        }

        [MonoPInvokeCallback(typeof(WeMobRewardVideoDidCompleteCallback))]
        private static void RewardedVideoDidCompleteCallback(IntPtr rewardedVideoClient)
        {
            var client = IntPtrToRewardedVideoClient(rewardedVideoClient);
            if (client.OnVideoCompleted != null)
            {
                client.OnVideoCompleted(client, EventArgs.Empty);
            }
        }

        [MonoPInvokeCallback(typeof(WeMobRewardVideoDidRewardCallback))]
        private static void RewardedVideoDidRewardCallback(IntPtr rewardedVideoClient,
            string rewardType,
            int rewardAmount)
        {
            var client = IntPtrToRewardedVideoClient(rewardedVideoClient);
            if (client.OnRewarded != null)
            {
                var eventArgs = new RewardedEventArgs
                {
                    RewardItem = new RewardItem(new RewardItemClient(rewardType, rewardAmount))
                };
                client.OnRewarded(client, eventArgs);
            }
        }

        [MonoPInvokeCallback(typeof(WeMobRewardVideoDidFailedToRewardCallback))]
        private static void RewardedVideoDidFailedToRewardCallback(IntPtr rewardedVideoClient)
        {
            var client = IntPtrToRewardedVideoClient(rewardedVideoClient);
            if (client.OnRewardFailed != null)
            {
                client.OnRewardFailed(client, EventArgs.Empty);
            }
        }

        private static RewardedVideoClient IntPtrToRewardedVideoClient(IntPtr rewardedVideoClient)
        {
            return ((GCHandle)rewardedVideoClient).Target as RewardedVideoClient;
        }

        internal delegate void WeMobRewardVideoDidCloseCallback(IntPtr rewardBasedVideoAdClient);

        internal delegate void WeMobRewardVideoDidCompleteCallback(IntPtr rewardBasedVideoAdClient);

        internal delegate void WeMobRewardVideoDidFailToReceiveAdWithErrorCallback(IntPtr rewardBasedVideoClient,
            int errorCode,
            string errorMessage);

        internal delegate void WeMobRewardVideoDidFailedToRewardCallback(IntPtr rewardBasedVideoAdClient);

        internal delegate void WeMobRewardVideoDidOpenCallback(IntPtr rewardBasedVideoAdClient);

        internal delegate void WeMobRewardVideoDidReceiveAdCallback(IntPtr rewardBasedVideoAdClient);

        internal delegate void WeMobRewardVideoDidRewardCallback(IntPtr rewardBasedVideoAdClient, string rewardType,
            int rewardAmount);

        internal delegate void WeMobRewardVideoDidStartCallback(IntPtr rewardBasedVideoAdClient);

        internal delegate void WeMobRewardVideoWillLeaveApplicationCallback(IntPtr rewardBasedVideoAdClient);
    }
}

using System;
using System.Runtime.InteropServices;
using AOT;
using ValviVex.Api;
using ValviVex.Common;
using ValviVex.Common.Utils;

namespace ValviVex.Platforms.iOS
{
    public class ValviVexTrackerClient : IValviVexTrackerClient
    {
        private IntPtr mTrackerPtr;
        private IntPtr mTrackerClientPtr;

        public ValviVexTrackerClient()
        {
            mTrackerClientPtr = (IntPtr)GCHandle.Alloc(this);
            mTrackerPtr = Externs.WeMobCreateTracker(mTrackerClientPtr);
            Externs.WeMobSetTrackerCallbacks(mTrackerPtr,
                TrackAdRequestCallback,
                TrackAdLoadedCallback,
                TrackAdCallShowCallback,
                TrackAdShownCallback,
                TrackAdClickedCallback,
                TrackAdClosedCallback,
                TrackAdFailedToLoadCallback,

                TrackVideoStartedCallback,
                TrackVideoCompletedCallback,
                TrackRewardedCallback,
                TrackRewardFailedCallback);
        }

        private IntPtr TrackerPtr
        {
            get { return mTrackerPtr; }
            set
            {
                Externs.WeMobRelease(mTrackerPtr);
                mTrackerPtr = value;
            }
        }

        public event EventHandler<TrackerEventArgs> OnAdRequest;

        public event EventHandler<TrackerEventArgs> OnAdLoaded;

        public event EventHandler<TrackerEventArgs> OnAdCallShow;

        public event EventHandler<TrackerEventArgs> OnAdShown;

        public event EventHandler<TrackerEventArgs> OnAdClicked;

        public event EventHandler<TrackerEventArgs> OnAdClosed;

        public event EventHandler<TrackerEventArgs> OnAdFailedToLoad;

        public event EventHandler<TrackerEventArgs> OnVideoStarted;

        public event EventHandler<TrackerEventArgs> OnVideoCompleted;

        public event EventHandler<TrackerEventArgs> OnRewarded;

        public event EventHandler<TrackerEventArgs> OnRewardFailed;

        public void Destroy()
        {
            mTrackerPtr = IntPtr.Zero;
        }

        public void Dispose()
        {
            Destroy();
            ((GCHandle)mTrackerClientPtr).Free();
        }

        ~ValviVexTrackerClient()
        {
            Dispose();
        }

        private static TrackerEventArgs fromTrackerInfo(float eCPM, int networkId, string lineItemAdUnitId,
            string adUnitId, int adType)
        {
            var eventArgs = new TrackerEventArgs
            {
                TrackerInfo = new TrackerInfo(new TrackerInfoClient(eCPM, networkId, lineItemAdUnitId, adUnitId, adType))
            };
            return eventArgs;
        }

        [MonoPInvokeCallback(typeof(WeMobTrackAdRequestCallback))]
        private static void TrackAdRequestCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType)
        {
            var client = IntPtrToValviVexTrackerClient(trackerClient);
            if (client.OnAdRequest != null)
            {
                var eventArgs = fromTrackerInfo(eCPM, networkId, lineItemAdUnitId, adUnitId, adType);
                client.OnAdRequest(client, eventArgs);
            }
        }

        [MonoPInvokeCallback(typeof(WeMobTrackAdLoadedCallback))]
        private static void TrackAdLoadedCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType)
        {
            var client = IntPtrToValviVexTrackerClient(trackerClient);
            if (client.OnAdLoaded != null)
            {
                var eventArgs = fromTrackerInfo(eCPM, networkId, lineItemAdUnitId, adUnitId, adType);
                client.OnAdLoaded(client, eventArgs);
            }
        }

        [MonoPInvokeCallback(typeof(WeMobTrackAdCallShowCallback))]
        private static void TrackAdCallShowCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType)
        {
            var client = IntPtrToValviVexTrackerClient(trackerClient);
            if (client.OnAdCallShow != null)
            {
                var eventArgs = fromTrackerInfo(eCPM, networkId, lineItemAdUnitId, adUnitId, adType);
                client.OnAdCallShow(client, eventArgs);
            }
        }

        [MonoPInvokeCallback(typeof(WeMobTrackAdShownCallback))]
        private static void TrackAdShownCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType)
        {
            var client = IntPtrToValviVexTrackerClient(trackerClient);
            if (client.OnAdShown != null)
            {
                var eventArgs = fromTrackerInfo(eCPM, networkId, lineItemAdUnitId, adUnitId, adType);
                client.OnAdShown(client, eventArgs);
            }
        }

        [MonoPInvokeCallback(typeof(WeMobTrackAdClickedCallback))]
        private static void TrackAdClickedCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType)
        {
            var client = IntPtrToValviVexTrackerClient(trackerClient);
            if (client.OnAdClicked != null)
            {
                var eventArgs = fromTrackerInfo(eCPM, networkId, lineItemAdUnitId, adUnitId, adType);
                client.OnAdClicked(client, eventArgs);
            }
        }

        [MonoPInvokeCallback(typeof(WeMobTrackAdClosedCallback))]
        private static void TrackAdClosedCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType)
        {
            var client = IntPtrToValviVexTrackerClient(trackerClient);
            if (client.OnAdClosed != null)
            {
                var eventArgs = fromTrackerInfo(eCPM, networkId, lineItemAdUnitId, adUnitId, adType);
                client.OnAdClosed(client, eventArgs);
            }
        }

        [MonoPInvokeCallback(typeof(WeMobTrackAdFailedToLoadCallback))]
        private static void TrackAdFailedToLoadCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType)
        {
            var client = IntPtrToValviVexTrackerClient(trackerClient);
            if (client.OnAdFailedToLoad != null)
            {
                var eventArgs = fromTrackerInfo(eCPM, networkId, lineItemAdUnitId, adUnitId, adType);
                client.OnAdFailedToLoad(client, eventArgs);
            }
        }

        [MonoPInvokeCallback(typeof(WeMobTrackVideoStartedCallback))]
        private static void TrackVideoStartedCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType)
        {
            var client = IntPtrToValviVexTrackerClient(trackerClient);
            if (client.OnVideoStarted != null)
            {
                var eventArgs = fromTrackerInfo(eCPM, networkId, lineItemAdUnitId, adUnitId, adType);
                client.OnVideoStarted(client, eventArgs);
            }
        }

        [MonoPInvokeCallback(typeof(WeMobTrackVideoCompletedCallback))]
        private static void TrackVideoCompletedCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType)
        {
            var client = IntPtrToValviVexTrackerClient(trackerClient);
            if (client.OnVideoCompleted != null)
            {
                var eventArgs = fromTrackerInfo(eCPM, networkId, lineItemAdUnitId, adUnitId, adType);
                client.OnVideoCompleted(client, eventArgs);
            }
        }

        [MonoPInvokeCallback(typeof(WeMobTrackRewardedCallback))]
        private static void TrackRewardedCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType)
        {
            var client = IntPtrToValviVexTrackerClient(trackerClient);
            if (client.OnRewarded != null)
            {
                var eventArgs = fromTrackerInfo(eCPM, networkId, lineItemAdUnitId, adUnitId, adType);
                client.OnRewarded(client, eventArgs);
            }
        }

        [MonoPInvokeCallback(typeof(WeMobTrackRewardFailedCallback))]
        private static void TrackRewardFailedCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType)
        {
            var client = IntPtrToValviVexTrackerClient(trackerClient);
            if (client.OnRewardFailed != null)
            {
                var eventArgs = fromTrackerInfo(eCPM, networkId, lineItemAdUnitId, adUnitId, adType);
                client.OnRewardFailed(client, eventArgs);
            }
        }

        private static ValviVexTrackerClient IntPtrToValviVexTrackerClient(IntPtr trackerClient)
        {
            return ((GCHandle)trackerClient).Target as ValviVexTrackerClient;
        }

        internal delegate void WeMobTrackAdCallShowCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType);

        internal delegate void WeMobTrackAdClickedCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType);

        internal delegate void WeMobTrackAdClosedCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType);

        internal delegate void WeMobTrackAdFailedToLoadCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType);

        internal delegate void WeMobTrackAdLoadedCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType);

        internal delegate void WeMobTrackAdRequestCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType);

        internal delegate void WeMobTrackAdShownCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType);

        internal delegate void WeMobTrackRewardFailedCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType);

        internal delegate void WeMobTrackRewardedCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType);

        internal delegate void WeMobTrackVideoCompletedCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType);

        internal delegate void WeMobTrackVideoStartedCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType);
    }
}

/*
 * Receives native ad tracking notifications for every lifecycle stage and raises them as C# events
 * that carry tracker info. The constructor pins this instance in a GCHandle, creates the native
 * tracker with the handle's pointer and registers eleven static callbacks in a fixed order. Every
 * callback takes the same five values. It resolves the pointer back to the instance, builds
 * TrackerEventArgs through fromTrackerInfo, and raises the matching event only when subscribers
 * exist. Destroy releases the native tracker, and Dispose also frees the handle.
 */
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
        /// <summary>
        /// Native tracker object, created in the constructor and released through the TrackerPtr
        /// setter.
        /// </summary>
        private IntPtr mTrackerPtr;
        /// <summary>
        /// Pointer form of the GCHandle to this instance; native code passes it back as
        /// trackerClient in every callback.
        /// </summary>
        private IntPtr mTrackerClientPtr;

        public ValviVexTrackerClient()
        {
            // The handle is allocated first because the native tracker is created with its
            // pointer; a default GCHandle keeps this object reachable until Dispose frees it.
            mTrackerClientPtr = (IntPtr)GCHandle.Alloc(this);
            mTrackerPtr = Externs.WellaTiaCreateTracker(mTrackerClientPtr);
            // Callbacks are static methods so AOT-compiled native code can call them. Their order
            // must match the native registration function's parameters, or notifications would
            // raise the wrong events.
            Externs.WellaTiaSetTrackerCallbacks(mTrackerPtr,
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

        /// <summary>
        /// The setter releases the previous native tracker before storing the new value, so
        /// assigning IntPtr.Zero tears the tracker down.
        /// </summary>
        private IntPtr TrackerPtr
        {
            get { return mTrackerPtr; }
            set
            {
                Externs.WellaTiaRelease(mTrackerPtr);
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

        /// <summary>
        /// Releases only the native tracker; the GCHandle stays allocated, so the instance is kept
        /// until Dispose.
        /// </summary>
        public void Destroy()
        {
            TrackerPtr = IntPtr.Zero;
        }

        public void Dispose()
        {
            Destroy();
            // The zero check and the reset below keep a repeated Dispose from freeing the handle
            // twice.
            if (mTrackerClientPtr != IntPtr.Zero)
            {
                ((GCHandle)mTrackerClientPtr).Free();
                mTrackerClientPtr = IntPtr.Zero;
            }
            // Stops the finalizer from running Dispose again after an explicit call.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The finalizer runs the same Dispose path.
        /// </summary>
        ~ValviVexTrackerClient()
        {
            Dispose();
        }

        /// <summary>
        /// Wraps the five reported values in a TrackerInfoClient and then a TrackerInfo. For
        /// example, eCPM 1.5 and networkId 3 give event args whose client returns 1.5 from GeteCPM
        /// and 3 from GetNetworkId. Each call builds new args, so handlers of different events
        /// never share one instance.
        /// </summary>
        private static TrackerEventArgs fromTrackerInfo(float eCPM, int networkId, string lineItemAdUnitId,
            string adUnitId, int adType)
        {
            return new TrackerEventArgs
            {
                TrackerInfo = new TrackerInfo(new TrackerInfoClient(eCPM, networkId, lineItemAdUnitId, adUnitId, adType))
            };
        }

        /// <summary>
        /// The attribute names the delegate type whose signature native code uses to call this
        /// static method.
        /// </summary>
        [MonoPInvokeCallback(typeof(WellaTiaTrackAdRequestCallback))]
        private static void TrackAdRequestCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType)
        {
            // The pointer is the GCHandle pointer given to the native tracker, so this recovers
            // the registering instance.
            var client = IntPtrToValviVexTrackerClient(trackerClient);
            // The args are built only after this check, so a notification with no listener
            // allocates nothing.
            if (client.OnAdRequest != null)
            {
                client.OnAdRequest(client, fromTrackerInfo(eCPM, networkId, lineItemAdUnitId, adUnitId, adType));
            }
        }

        [MonoPInvokeCallback(typeof(WellaTiaTrackAdLoadedCallback))]
        private static void TrackAdLoadedCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType)
        {
            var client = IntPtrToValviVexTrackerClient(trackerClient);
            if (client.OnAdLoaded != null)
            {
                client.OnAdLoaded(client, fromTrackerInfo(eCPM, networkId, lineItemAdUnitId, adUnitId, adType));
            }
        }

        /// <summary>
        /// The native show-call notification has its own callback and event, separate from the
        /// shown notification below.
        /// </summary>
        [MonoPInvokeCallback(typeof(WellaTiaTrackAdCallShowCallback))]
        private static void TrackAdCallShowCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType)
        {
            var client = IntPtrToValviVexTrackerClient(trackerClient);
            if (client.OnAdCallShow != null)
            {
                client.OnAdCallShow(client, fromTrackerInfo(eCPM, networkId, lineItemAdUnitId, adUnitId, adType));
            }
        }

        [MonoPInvokeCallback(typeof(WellaTiaTrackAdShownCallback))]
        private static void TrackAdShownCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType)
        {
            var client = IntPtrToValviVexTrackerClient(trackerClient);
            if (client.OnAdShown != null)
            {
                client.OnAdShown(client, fromTrackerInfo(eCPM, networkId, lineItemAdUnitId, adUnitId, adType));
            }
        }

        [MonoPInvokeCallback(typeof(WellaTiaTrackAdClickedCallback))]
        private static void TrackAdClickedCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType)
        {
            var client = IntPtrToValviVexTrackerClient(trackerClient);
            if (client.OnAdClicked != null)
            {
                client.OnAdClicked(client, fromTrackerInfo(eCPM, networkId, lineItemAdUnitId, adUnitId, adType));
            }
        }

        [MonoPInvokeCallback(typeof(WellaTiaTrackAdClosedCallback))]
        private static void TrackAdClosedCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType)
        {
            var client = IntPtrToValviVexTrackerClient(trackerClient);
            if (client.OnAdClosed != null)
            {
                client.OnAdClosed(client, fromTrackerInfo(eCPM, networkId, lineItemAdUnitId, adUnitId, adType));
            }
        }

        /// <summary>
        /// A load failure reports the same five tracker values as the other stages and carries no
        /// error code or message.
        /// </summary>
        [MonoPInvokeCallback(typeof(WellaTiaTrackAdFailedToLoadCallback))]
        private static void TrackAdFailedToLoadCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType)
        {
            var client = IntPtrToValviVexTrackerClient(trackerClient);
            if (client.OnAdFailedToLoad != null)
            {
                client.OnAdFailedToLoad(client, fromTrackerInfo(eCPM, networkId, lineItemAdUnitId, adUnitId, adType));
            }
        }

        /// <summary>
        /// The video and reward callbacks follow the same pattern as the ad lifecycle callbacks
        /// above, each raising only its own event.
        /// </summary>
        [MonoPInvokeCallback(typeof(WellaTiaTrackVideoStartedCallback))]
        private static void TrackVideoStartedCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType)
        {
            var client = IntPtrToValviVexTrackerClient(trackerClient);
            if (client.OnVideoStarted != null)
            {
                client.OnVideoStarted(client, fromTrackerInfo(eCPM, networkId, lineItemAdUnitId, adUnitId, adType));
            }
        }

        [MonoPInvokeCallback(typeof(WellaTiaTrackVideoCompletedCallback))]
        private static void TrackVideoCompletedCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType)
        {
            var client = IntPtrToValviVexTrackerClient(trackerClient);
            if (client.OnVideoCompleted != null)
            {
                client.OnVideoCompleted(client, fromTrackerInfo(eCPM, networkId, lineItemAdUnitId, adUnitId, adType));
            }
        }

        [MonoPInvokeCallback(typeof(WellaTiaTrackRewardedCallback))]
        private static void TrackRewardedCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType)
        {
            var client = IntPtrToValviVexTrackerClient(trackerClient);
            if (client.OnRewarded != null)
            {
                client.OnRewarded(client, fromTrackerInfo(eCPM, networkId, lineItemAdUnitId, adUnitId, adType));
            }
        }

        [MonoPInvokeCallback(typeof(WellaTiaTrackRewardFailedCallback))]
        private static void TrackRewardFailedCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType)
        {
            var client = IntPtrToValviVexTrackerClient(trackerClient);
            if (client.OnRewardFailed != null)
            {
                client.OnRewardFailed(client, fromTrackerInfo(eCPM, networkId, lineItemAdUnitId, adUnitId, adType));
            }
        }

        /// <summary>
        /// Casting the IntPtr back to a GCHandle recovers the handle; `as` gives null if the target
        /// is not a ValviVexTrackerClient.
        /// </summary>
        private static ValviVexTrackerClient IntPtrToValviVexTrackerClient(IntPtr trackerClient)
        {
            return ((GCHandle)trackerClient).Target as ValviVexTrackerClient;
        }

        /// <summary>
        /// All eleven delegate types share one parameter list, so native code calls each stage with
        /// the client pointer followed by the same five tracker values.
        /// </summary>
        internal delegate void WellaTiaTrackAdCallShowCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType);

        internal delegate void WellaTiaTrackAdClickedCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType);

        internal delegate void WellaTiaTrackAdClosedCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType);

        internal delegate void WellaTiaTrackAdFailedToLoadCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType);

        internal delegate void WellaTiaTrackAdLoadedCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType);

        internal delegate void WellaTiaTrackAdRequestCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType);

        internal delegate void WellaTiaTrackAdShownCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType);

        internal delegate void WellaTiaTrackRewardFailedCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType);

        internal delegate void WellaTiaTrackRewardedCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType);

        internal delegate void WellaTiaTrackVideoCompletedCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType);

        internal delegate void WellaTiaTrackVideoStartedCallback(IntPtr trackerClient,
            float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType);
    }
}

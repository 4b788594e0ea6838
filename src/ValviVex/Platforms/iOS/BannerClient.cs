/*
 * Wraps one native iOS banner ad behind IBannerClient. Each public method forwards the native ad
 * handle to the matching Externs call, and native events come back through static callbacks. The
 * constructor pins the instance with a GCHandle and passes that handle to native code as the
 * client pointer. Each callback uses its first argument to find the owning instance again and
 * raise the matching C# event. The native ad must be created before callbacks can be registered on
 * its handle. Destroy tears down the native view and releases the handle, and Dispose also frees
 * the GCHandle.
 */
using System;
using System.Runtime.InteropServices;
using AOT;
using ValviVex.Api;
using ValviVex.Common;

namespace ValviVex.Platforms.iOS
{
	public class BannerClient : IBannerClient
	{
		/// <summary>
		/// Native banner handle returned by WellaTiaCreateBannerAd and passed as the first argument
		/// of every native banner call; it is IntPtr.Zero after Destroy.
		/// </summary>
		private IntPtr mBannerAdPtr;
		/// <summary>
		/// GCHandle to this instance, cast to IntPtr and given to native code as the client
		/// pointer; while allocated it keeps this object reachable, and Dispose frees it.
		/// </summary>
		private IntPtr mBannerClientPtr;

		public BannerClient(string adUnitId)
		{
			// Must come first, because the native create call takes the client pointer as its
			// first argument.
			mBannerClientPtr = (IntPtr) GCHandle.Alloc(this);
			mBannerAdPtr = Externs.WellaTiaCreateBannerAd(mBannerClientPtr, adUnitId);
			Externs.WellaTiaSetBannerAdCallbacks(mBannerAdPtr, BannerAdDidReceiveAdCallback,
				BannerAdDidFailToReceiveAdWithErrorCallback, BannerAdWillPresentScreenCallback,
				BannerAdDidDismissScreenCallback, BannerAdWillLeaveApplicationCallback);
		}

		/// <summary>
		/// The setter releases the current native handle before storing the new value, so assigning
		/// IntPtr.Zero both releases the handle and clears it.
		/// </summary>
		private IntPtr BannerAdPtr
		{
			get { return mBannerAdPtr; }
			set
			{
				Externs.WellaTiaRelease(mBannerAdPtr);
				mBannerAdPtr = value;
			}
		}

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<EventArgs> OnAdShown;
		public event EventHandler<EventArgs> OnAdClicked;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public void LoadAd()
		{
			Externs.WellaTiaLoadBannerAd(mBannerAdPtr);
		}

		public bool IsReady()
		{
			return Externs.WellaTiaIsBannerAdReady(mBannerAdPtr);
		}

		/// <summary>
		/// The enum is cast to int, so native code depends on the numeric values of
		/// BannerAdPosition.
		/// </summary>
		public void Show(BannerAdPosition position)
		{
			Externs.WellaTiaShowBannerAd(mBannerAdPtr, (int) position);
		}

		public void Show(BannerAdPosition position, params int[] networkIds)
		{
			Externs.WellaTiaShowBannerAdInNetworks(mBannerAdPtr, (int) position, networkIds);
		}

		public void Show(int x, int y)
		{
			Externs.WellaTiaShowBannerAdWithPos(mBannerAdPtr, x, y);
		}

		public void Show(int x, int y, params int[] networkIds)
		{
			Externs.WellaTiaShowBannerAdWithPosInNetworks(mBannerAdPtr, x, y, networkIds);
		}

		public void Hide()
		{
			Externs.WellaTiaHideBannerAd(mBannerAdPtr);
		}

		public void SetPosition(BannerAdPosition position)
		{
			Externs.WellaTiaSetBannerAdPosition(mBannerAdPtr, (int) position);
		}

		public void SetPosition(int x, int y)
		{
			Externs.WellaTiaSetBannerAdPositionWithPos(mBannerAdPtr, x, y);
		}

		/// <summary>
		/// Order matters: the native view is destroyed while the handle is still set, and then the
		/// property setter releases that handle and stores IntPtr.Zero.
		/// </summary>
		public void Destroy()
		{
			Externs.WellaTiaDestroyBannerView(mBannerAdPtr);
			BannerAdPtr = IntPtr.Zero;
		}

		/// <summary>
		/// The zero check and reset mean the GCHandle is freed at most once, even if Dispose runs
		/// again from the finalizer or a second call.
		/// </summary>
		public void Dispose()
		{
			Destroy();
			if (mBannerClientPtr != IntPtr.Zero)
			{
				((GCHandle) mBannerClientPtr).Free();
				mBannerClientPtr = IntPtr.Zero;
			}
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Runs only if Dispose was never called, because Dispose suppresses finalization.
		/// </summary>
		~BannerClient()
		{
			Dispose();
		}

		/// <summary>
		/// These signatures must match the native callback types. The first argument is always the
		/// client pointer given to WellaTiaCreateBannerAd.
		/// </summary>
		internal delegate void WellaTiaBannerAdDidDismissScreenCallback(IntPtr bannerClient);

		internal delegate void WellaTiaBannerAdDidFailToReceiveAdWithErrorCallback(IntPtr bannerClient, int errorCode,
			string errorMessage);

		internal delegate void WellaTiaBannerAdDidReceiveAdCallback(IntPtr bannerClient);

		internal delegate void WellaTiaBannerAdWillLeaveApplicationCallback(IntPtr bannerClient);

		internal delegate void WellaTiaBannerAdWillPresentScreenCallback(IntPtr bannerClient);

		/// <summary>
		/// Callbacks are static and marked MonoPInvokeCallback so they can be passed to native code
		/// as function pointers; each one recovers the instance from the client pointer and raises
		/// its event only when there is a subscriber.
		/// </summary>
		[MonoPInvokeCallback(typeof(WellaTiaBannerAdDidReceiveAdCallback))]
		private static void BannerAdDidReceiveAdCallback(IntPtr bannerClient)
		{
			BannerClient client = IntPtrToBannerClient(bannerClient);
			if (client.OnAdLoaded != null)
			{
				client.OnAdLoaded(client, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The native error code and message are wrapped in an AdErrorClient and then an AdError,
		/// and the event args are built only when someone has subscribed.
		/// </summary>
		[MonoPInvokeCallback(typeof(WellaTiaBannerAdDidFailToReceiveAdWithErrorCallback))]
		private static void BannerAdDidFailToReceiveAdWithErrorCallback(IntPtr bannerClient, int errorCode,
			string errorMessage)
		{
			BannerClient client = IntPtrToBannerClient(bannerClient);
			if (client.OnAdFailedToLoad != null)
			{
				AdFailedToLoadEventArgs arg = new AdFailedToLoadEventArgs();
				arg.AdError = new AdError(new AdErrorClient(errorCode, errorMessage));
				client.OnAdFailedToLoad(client, arg);
			}
		}

		/// <summary>
		/// The native "will present screen" notice is raised to users of this class as OnAdShown.
		/// </summary>
		[MonoPInvokeCallback(typeof(WellaTiaBannerAdWillPresentScreenCallback))]
		private static void BannerAdWillPresentScreenCallback(IntPtr bannerClient)
		{
			BannerClient client = IntPtrToBannerClient(bannerClient);
			if (client.OnAdShown != null)
			{
				client.OnAdShown(client, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The native "did dismiss screen" notice is raised as OnAdClosed.
		/// </summary>
		[MonoPInvokeCallback(typeof(WellaTiaBannerAdDidDismissScreenCallback))]
		private static void BannerAdDidDismissScreenCallback(IntPtr bannerClient)
		{
			BannerClient client = IntPtrToBannerClient(bannerClient);
			if (client.OnAdClosed != null)
			{
				client.OnAdClosed(client, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Leaving the application is raised as OnAdClicked.
		/// </summary>
		[MonoPInvokeCallback(typeof(WellaTiaBannerAdWillLeaveApplicationCallback))]
		private static void BannerAdWillLeaveApplicationCallback(IntPtr bannerClient)
		{
			BannerClient client = IntPtrToBannerClient(bannerClient);
			if (client.OnAdClicked != null)
			{
				client.OnAdClicked(client, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Casts the pointer back to the GCHandle made in the constructor; the as cast gives null
		/// if the target is not a BannerClient.
		/// </summary>
		private static BannerClient IntPtrToBannerClient(IntPtr bannerClient)
		{
			return ((GCHandle) bannerClient).Target as BannerClient;
		}
	}
}

/*
 * Wraps one native iOS interstitial ad behind IInterstitialClient in the same way the banner
 * client does. A GCHandle to the instance serves as the native client pointer, and the native
 * handle comes from WellaTiaCreateInterstitialAd. Static callbacks are registered right after
 * creation and map native events back onto C# events. Besides load, the ready check and show,
 * SetCL passes a cacheCount to native code. Destroy only releases the native handle through the
 * property setter, and Dispose then frees the GCHandle.
 */
using System;
using System.Runtime.InteropServices;
using AOT;
using ValviVex.Api;
using ValviVex.Common;

namespace ValviVex.Platforms.iOS
{
	public class InterstitialClient : IInterstitialClient
	{
		/// <summary>
		/// Native interstitial handle passed as the first argument of every native interstitial
		/// call; it is IntPtr.Zero after Destroy.
		/// </summary>
		private IntPtr mInterstitialAdPtr;
		/// <summary>
		/// GCHandle to this instance, used as the client pointer that native callbacks carry back;
		/// Dispose frees it.
		/// </summary>
		private IntPtr mInterstitialClientPtr;

		public InterstitialClient(string adUnitId)
		{
			// Allocated before the create call because that call needs the client pointer.
			mInterstitialClientPtr = (IntPtr) GCHandle.Alloc(this);
			mInterstitialAdPtr = Externs.WellaTiaCreateInterstitialAd(mInterstitialClientPtr, adUnitId);
			// Static methods are required for IL2CPP callbacks. The argument order must match
			// WellaTiaSetInterstitialAdCallbacks.
			Externs.WellaTiaSetInterstitialAdCallbacks(mInterstitialAdPtr, InterstitialDidReceiveAdCallback,
				InterstitialDidFailToReceiveAdWithErrorCallback, InterstitialWillPresentScreenCallback,
				InterstitialDidDismissScreenCallback, InterstitialWillLeaveApplicationCallback);
		}

		/// <summary>
		/// The setter releases the stored handle before replacing it, so assigning IntPtr.Zero
		/// releases and clears it in one step.
		/// </summary>
		private IntPtr InterstitialAdPtr
		{
			get { return mInterstitialAdPtr; }
			set
			{
				Externs.WellaTiaRelease(mInterstitialAdPtr);
				mInterstitialAdPtr = value;
			}
		}

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<EventArgs> OnAdShown;
		public event EventHandler<EventArgs> OnAdClicked;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		/// <summary>
		/// cacheCount is forwarded unchanged, and no range check is done before it reaches native
		/// code.
		/// </summary>
		public void SetCL(int cacheCount)
		{
			Externs.WellaTiaSetInterstitialAdCL(mInterstitialAdPtr, cacheCount);
		}

		public void LoadAd()
		{
			Externs.WellaTiaLoadInterstitialAd(mInterstitialAdPtr);
		}

		public bool IsReady()
		{
			return Externs.WellaTiaIsInterstitialAdReady(mInterstitialAdPtr);
		}

		public void Show()
		{
			Externs.WellaTiaShowInterstitialAd(mInterstitialAdPtr);
		}

		/// <summary>
		/// The network ids go to native code as a pointer to the array elements.
		/// </summary>
		public void Show(params int[] networkIds)
		{

			Externs.WellaTiaShowInterstitialAdInNetworks(mInterstitialAdPtr, networkIds);
		}

		/// <summary>
		/// Unlike the banner client, no native destroy call is made; the setter calls
		/// WellaTiaRelease, and later calls on this instance pass IntPtr.Zero.
		/// </summary>
		public void Destroy()
		{
			InterstitialAdPtr = IntPtr.Zero;
		}

		/// <summary>
		/// The zero check and reset mean the GCHandle is freed at most once, even if Dispose runs
		/// again.
		/// </summary>
		public void Dispose()
		{
			Destroy();
			if (mInterstitialClientPtr != IntPtr.Zero)
			{
				((GCHandle) mInterstitialClientPtr).Free();
				mInterstitialClientPtr = IntPtr.Zero;
			}
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Runs only if Dispose was not called, because Dispose suppresses finalization.
		/// </summary>
		~InterstitialClient()
		{
			Dispose();
		}

		/// <summary>
		/// These delegate signatures must match the parameters that
		/// WellaTiaSetInterstitialAdCallbacks declares, and the first argument is the client
		/// pointer.
		/// </summary>
		internal delegate void WellaTiaInterstitialDidDismissScreenCallback(IntPtr interstitialClient);

		internal delegate void WellaTiaInterstitialDidFailToReceiveAdWithErrorCallback(IntPtr interstitialClient,
			int errorCode, string errorMessage);

		internal delegate void WellaTiaInterstitialDidReceiveAdCallback(IntPtr interstitialClient);

		internal delegate void WellaTiaInterstitialWillLeaveApplicationCallback(IntPtr interstitialClient);

		internal delegate void WellaTiaInterstitialWillPresentScreenCallback(IntPtr interstitialClient);

		/// <summary>
		/// The callback turns the client pointer back into the instance and raises OnAdLoaded only
		/// if it has subscribers.
		/// </summary>
		[MonoPInvokeCallback(typeof(WellaTiaInterstitialDidReceiveAdCallback))]
		private static void InterstitialDidReceiveAdCallback(IntPtr interstitialClient)
		{
			InterstitialClient client = IntPtrToInterstitialClient(interstitialClient);
			if (client.OnAdLoaded != null)
			{
				client.OnAdLoaded(client, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The error code and message are wrapped as AdErrorClient, then AdError, inside new event
		/// args built only when there is a subscriber.
		/// </summary>
		[MonoPInvokeCallback(typeof(WellaTiaInterstitialDidFailToReceiveAdWithErrorCallback))]
		private static void InterstitialDidFailToReceiveAdWithErrorCallback(IntPtr interstitialClient, int errorCode,
			string errorMessage)
		{
			InterstitialClient client = IntPtrToInterstitialClient(interstitialClient);
			if (client.OnAdFailedToLoad != null)
			{
				AdFailedToLoadEventArgs arg = new AdFailedToLoadEventArgs();
				arg.AdError = new AdError(new AdErrorClient(errorCode, errorMessage));
				client.OnAdFailedToLoad(client, arg);
			}
		}

		/// <summary>
		/// The native "will present screen" notice is raised as OnAdShown.
		/// </summary>
		[MonoPInvokeCallback(typeof(WellaTiaInterstitialWillPresentScreenCallback))]
		private static void InterstitialWillPresentScreenCallback(IntPtr interstitialClient)
		{
			InterstitialClient client = IntPtrToInterstitialClient(interstitialClient);
			if (client.OnAdShown != null)
			{
				client.OnAdShown(client, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The native "did dismiss screen" notice is raised as OnAdClosed.
		/// </summary>
		[MonoPInvokeCallback(typeof(WellaTiaInterstitialDidDismissScreenCallback))]
		private static void InterstitialDidDismissScreenCallback(IntPtr interstitialClient)
		{
			InterstitialClient client = IntPtrToInterstitialClient(interstitialClient);
			if (client.OnAdClosed != null)
			{
				client.OnAdClosed(client, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Leaving the application is raised as OnAdClicked.
		/// </summary>
		[MonoPInvokeCallback(typeof(WellaTiaInterstitialWillLeaveApplicationCallback))]
		private static void InterstitialWillLeaveApplicationCallback(IntPtr interstitialClient)
		{
			InterstitialClient client = IntPtrToInterstitialClient(interstitialClient);
			if (client.OnAdClicked != null)
			{
				client.OnAdClicked(client, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Casts the pointer back to the constructor's GCHandle; the as cast gives null if the
		/// target is another type.
		/// </summary>
		private static InterstitialClient IntPtrToInterstitialClient(IntPtr interstitialClient)
		{
			return ((GCHandle) interstitialClient).Target as InterstitialClient;
		}
	}
}

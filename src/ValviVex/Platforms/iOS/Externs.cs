/*
 * Declares the P/Invoke entry points into the native iOS ad library, grouped as common setup,
 * tracker, banner, interstitial and rewarded video. The "__Internal" library name makes the
 * runtime resolve each symbol from the app's own executable, which is where statically linked
 * native code lives on iOS. Each ad kind follows one pattern. A create function takes a managed
 * client pointer and a placement name and returns a native handle. A set-callbacks function then
 * registers managed delegates against that handle, and every other function takes the handle as
 * its first argument. The delegate types are declared in the client classes that use them.
 */
using System;
using System.Runtime.InteropServices;

namespace ValviVex.Platforms.iOS
{
	/// <summary>
	/// Holds no state; every member is a static extern called from the platform client classes.
	/// </summary>
	class Externs
	{
		#region Common
		/// <summary>
		/// Releases a native object handle; BannerClient and InterstitialClient call it from their
		/// handle property setters whenever they replace the stored handle.
		/// </summary>
		[DllImport("__Internal", EntryPoint = "WellaTiaRelease")]
		internal static extern void WellaTiaRelease(IntPtr obj);

		/// <summary>
		/// The app key is marshalled to native code as a C string.
		/// </summary>
		[DllImport("__Internal", EntryPoint = "WellaTiaInit")]
		internal static extern void WellaTiaInit(string appKey);

		/// <summary>
		/// A managed bool is marshalled by default as a 4-byte value, so the native parameter has
		/// to match that size.
		/// </summary>
		[DllImport("__Internal", EntryPoint = "WellaTiaSetGdprConsent")]
		internal static extern void WellaTiaSetGdprConsent(bool consent);

		[DllImport("__Internal", EntryPoint = "WellaTiaSetiOSAppPauseOnBackground")]
		internal static extern void WellaTiaSetiOSAppPauseOnBackground(bool pause);

		[DllImport("__Internal", EntryPoint = "WellaTiaSetLogEnable")]
		internal static extern void WellaTiaSetLogEnable(bool enable);
		#endregion

		#region ValviVex Tracker
		/// <summary>
		/// Returns a native tracker handle and takes a managed client pointer, in the same pattern
		/// as the ad create functions.
		/// </summary>
		[DllImport("__Internal", EntryPoint = "WellaTiaCreateTracker")]
		internal static extern IntPtr WellaTiaCreateTracker(IntPtr trackerClient);

		/// <summary>
		/// The eleven callbacks are bound by position, so their order here must match the native
		/// parameter order exactly.
		/// </summary>
		[DllImport("__Internal", EntryPoint = "WellaTiaSetTrackerCallbacks")]
		internal static extern void WellaTiaSetTrackerCallbacks(
				IntPtr tracker,
				ValviVexTrackerClient.WellaTiaTrackAdRequestCallback adRequestCallback,
				ValviVexTrackerClient.WellaTiaTrackAdLoadedCallback adLoadedCallback,
				ValviVexTrackerClient.WellaTiaTrackAdCallShowCallback adCallShowCallback,
				ValviVexTrackerClient.WellaTiaTrackAdShownCallback adShownCallback,
				ValviVexTrackerClient.WellaTiaTrackAdClickedCallback adClickedCallback,
				ValviVexTrackerClient.WellaTiaTrackAdClosedCallback adClosedCallback,
				ValviVexTrackerClient.WellaTiaTrackAdFailedToLoadCallback adFailedToLoadCallback,
				ValviVexTrackerClient.WellaTiaTrackVideoStartedCallback videoStartedCallback,
				ValviVexTrackerClient.WellaTiaTrackVideoCompletedCallback videoCompletedCallback,
				ValviVexTrackerClient.WellaTiaTrackRewardedCallback rewardedCallback,
				ValviVexTrackerClient.WellaTiaTrackRewardFailedCallback rewardFailedCallback
				);
		#endregion

		#region ValviVex Banner
		/// <summary>
		/// BannerClient passes its adUnitId into placementName; the returned handle is the one that
		/// every other banner function takes.
		/// </summary>
		[DllImport("__Internal", EntryPoint = "WellaTiaCreateBannerAd")]
		internal static extern IntPtr WellaTiaCreateBannerAd(IntPtr bannerClient, string placementName);

		/// <summary>
		/// The five callbacks are bound by position; BannerClient passes its static methods in
		/// exactly this order.
		/// </summary>
		[DllImport("__Internal", EntryPoint = "WellaTiaSetBannerAdCallbacks")]
		internal static extern void WellaTiaSetBannerAdCallbacks(
				IntPtr bannerAd,
				BannerClient.WellaTiaBannerAdDidReceiveAdCallback adReceivedCallback,
				BannerClient.WellaTiaBannerAdDidFailToReceiveAdWithErrorCallback adFailedCallback,
				BannerClient.WellaTiaBannerAdWillPresentScreenCallback willPresentCallback,
				BannerClient.WellaTiaBannerAdDidDismissScreenCallback didDismissCallback,
				BannerClient.WellaTiaBannerAdWillLeaveApplicationCallback willLeaveCallback
				);

		[DllImport("__Internal", EntryPoint = "WellaTiaLoadBannerAd")]
		internal static extern void WellaTiaLoadBannerAd(IntPtr bannerAd);

		/// <summary>
		/// The bool return uses the same default 4-byte marshalling as the bool parameters above.
		/// </summary>
		[DllImport("__Internal", EntryPoint = "WellaTiaIsBannerAdReady")]
		internal static extern bool WellaTiaIsBannerAdReady(IntPtr bannerAd);

		/// <summary>
		/// position arrives as a BannerAdPosition value that the caller has already cast to int.
		/// </summary>
		[DllImport("__Internal", EntryPoint = "WellaTiaShowBannerAd")]
		internal static extern void WellaTiaShowBannerAd(IntPtr bannerAd, int position);

		/// <summary>
		/// The params array reaches native code as a pointer to its int elements, and this
		/// signature passes no separate count.
		/// </summary>
		[DllImport("__Internal", EntryPoint = "WellaTiaShowBannerAdInNetworks")]
		internal static extern void WellaTiaShowBannerAdInNetworks(IntPtr bannerAd, int position, params int[] networkIds);

		/// <summary>
		/// Shows the banner at explicit x and y values instead of at a preset position.
		/// </summary>
		[DllImport("__Internal", EntryPoint = "WellaTiaShowBannerAdWithPos")]
		internal static extern void WellaTiaShowBannerAdWithPos(IntPtr bannerAd, int x, int y);

		/// <summary>
		/// Combines explicit x and y with a network id array, which is passed as a pointer in the
		/// same way as above.
		/// </summary>
		[DllImport("__Internal", EntryPoint = "WellaTiaShowBannerAdWithPosInNetworks")]
		internal static extern void WellaTiaShowBannerAdWithPosInNetworks(IntPtr bannerAd, int x, int y, params int[] networkIds);

		[DllImport("__Internal", EntryPoint = "WellaTiaHideBannerAd")]
		internal static extern void WellaTiaHideBannerAd(IntPtr bannerAd);

		/// <summary>
		/// Changes the placement to a preset position, cast to int by the caller.
		/// </summary>
		[DllImport("__Internal", EntryPoint = "WellaTiaSetBannerAdPosition")]
		internal static extern void WellaTiaSetBannerAdPosition(IntPtr bannerAd, int position);

		/// <summary>
		/// Changes the placement to explicit x and y values.
		/// </summary>
		[DllImport("__Internal", EntryPoint = "WellaTiaSetBannerAdPositionWithPos")]
		internal static extern void WellaTiaSetBannerAdPositionWithPos(IntPtr bannerAd, int x, int y);

		/// <summary>
		/// BannerClient.Destroy calls this before it releases the same handle with WellaTiaRelease.
		/// </summary>
		[DllImport("__Internal", EntryPoint = "WellaTiaDestroyBannerView")]
		internal static extern void WellaTiaDestroyBannerView(IntPtr bannerAd);
		#endregion

		#region ValviVex Interstitial
		/// <summary>
		/// Follows the banner create pattern: the client pointer comes in and a native interstitial
		/// handle goes out.
		/// </summary>
		[DllImport("__Internal", EntryPoint = "WellaTiaCreateInterstitialAd")]
		internal static extern IntPtr WellaTiaCreateInterstitialAd(IntPtr interstitialClient, string placementName);

		/// <summary>
		/// The five callbacks are bound by position in the same order that the banner setter uses.
		/// </summary>
		[DllImport("__Internal", EntryPoint = "WellaTiaSetInterstitialAdCallbacks")]
		internal static extern void WellaTiaSetInterstitialAdCallbacks(
				IntPtr interstitialAd,
				InterstitialClient.WellaTiaInterstitialDidReceiveAdCallback adReceivedCallback,
				InterstitialClient.WellaTiaInterstitialDidFailToReceiveAdWithErrorCallback adFailedCallback,
				InterstitialClient.WellaTiaInterstitialWillPresentScreenCallback willPresentCallback,
				InterstitialClient.WellaTiaInterstitialDidDismissScreenCallback didDismissCallback,
				InterstitialClient.WellaTiaInterstitialWillLeaveApplicationCallback willLeaveCallback
				);

		/// <summary>
		/// cacheCount is passed through unchanged from InterstitialClient.SetCL.
		/// </summary>
		[DllImport("__Internal", EntryPoint = "WellaTiaSetInterstitialAdCL")]
		internal static extern void WellaTiaSetInterstitialAdCL(IntPtr interstitialAd, int cacheCount);

		[DllImport("__Internal", EntryPoint = "WellaTiaLoadInterstitialAd")]
		internal static extern void WellaTiaLoadInterstitialAd(IntPtr interstitialAd);

		[DllImport("__Internal", EntryPoint = "WellaTiaIsInterstitialAdReady")]
		internal static extern bool WellaTiaIsInterstitialAdReady(IntPtr interstitialAd);

		[DllImport("__Internal", EntryPoint = "WellaTiaShowInterstitialAd")]
		internal static extern void WellaTiaShowInterstitialAd(IntPtr interstitialAd);

		/// <summary>
		/// The network ids reach native code as a pointer to the array elements, with no separate
		/// count.
		/// </summary>
		[DllImport("__Internal", EntryPoint = "WellaTiaShowInterstitialAdInNetworks")]
		internal static extern void WellaTiaShowInterstitialAdInNetworks(IntPtr interstitialAd, params int[] networkIds);
		#endregion

		#region ValviVex RewardedVideo
		/// <summary>
		/// Creates the rewarded video handle in the same way as the other ad kinds.
		/// </summary>
		[DllImport("__Internal", EntryPoint = "WellaTiaCreateRewardedVideoAd")]
		internal static extern IntPtr WellaTiaCreateRewardedVideoAd(IntPtr rewardedVideoClient, string placementName);

		/// <summary>
		/// The nine callbacks are bound by position, and this order differs from the banner and
		/// interstitial setters because the failure callback comes after close.
		/// </summary>
		[DllImport("__Internal", EntryPoint = "WellaTiaSetRewardedVideoAdCallbacks")]
		internal static extern void WellaTiaSetRewardedVideoAdCallbacks(
				IntPtr rewardedVideoAd,
				RewardedVideoClient.WellaTiaRewardVideoDidReceiveAdCallback adReceivedCallback,
				RewardedVideoClient.WellaTiaRewardVideoDidOpenCallback didOpenCallback,
				RewardedVideoClient.WellaTiaRewardVideoWillLeaveApplicationCallback willLeaveAppCallback,
				RewardedVideoClient.WellaTiaRewardVideoDidCloseCallback didCloseCallback,
				RewardedVideoClient.WellaTiaRewardVideoDidFailToReceiveAdWithErrorCallback adFailToReeciveCallback,
				RewardedVideoClient.WellaTiaRewardVideoDidStartCallback didStartCallback,
				RewardedVideoClient.WellaTiaRewardVideoDidCompleteCallback didCompleteCallback,
				RewardedVideoClient.WellaTiaRewardVideoDidRewardCallback didRewardCallback,
				RewardedVideoClient.WellaTiaRewardVideoDidFailedToRewardCallback didFailedToRewardCallback
				);

		/// <summary>
		/// The cache count goes to native code unchanged.
		/// </summary>
		[DllImport("__Internal", EntryPoint = "WellaTiaSetRewardedVideoAdCL")]
		internal static extern void WellaTiaSetRewardedVideoAdCL(IntPtr rewardedVideoAd, int cacheCount);

		[DllImport("__Internal", EntryPoint = "WellaTiaLoadRewardedVideoAd")]
		internal static extern void WellaTiaLoadRewardedVideoAd(IntPtr rewardedVideoAd);

		/// <summary>
		/// The bool return is marshalled as a 4-byte value by default.
		/// </summary>
		[DllImport("__Internal", EntryPoint = "WellaTiaIsRewardedVideoAdReady")]
		internal static extern bool WellaTiaIsRewardedVideoAdReady(IntPtr rewardedVideoAd);

		[DllImport("__Internal", EntryPoint = "WellaTiaShowRewardedVideoAd")]
		internal static extern void WellaTiaShowRewardedVideoAd(IntPtr rewardedVideoAd);

		/// <summary>
		/// The array is passed as a pointer to its elements, the same as in the other InNetworks
		/// functions.
		/// </summary>
		[DllImport("__Internal", EntryPoint = "WellaTiaShowRewardedVideoAdInNetworks")]
		internal static extern void WellaTiaShowRewardedVideoAdInNetworks(IntPtr rewardedVideoAd, params int[] networkIds);
		#endregion
	}
}

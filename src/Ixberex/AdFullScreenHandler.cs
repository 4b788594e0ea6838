namespace Ixberex
{
    /// <summary>
    /// A full-screen ad (interstitial, rewarded video, splash): cleaned up when it closes.
    /// </summary>
    public class AdFullScreenHandler : AdHandler
    {
        protected virtual void DoCleanAd()
        {
        }

        protected override void HandleOnAdClosed()
        {
            base.HandleOnAdClosed();
            DoCleanAd();
        }
    }
}

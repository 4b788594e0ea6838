namespace Ixberex
{
    /// <summary>
    /// The ad format of a placement; picks which adapter handler serves it.
    /// </summary>
    public enum AdType
    {
        Banner,
        Interstitial,
        RewardVideo,
        Splash,
    }
}

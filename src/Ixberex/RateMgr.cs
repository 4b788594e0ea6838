namespace Ixberex
{
    /// <summary>
    /// App rating. No store here: a review request only logs.
    /// </summary>
    public class RateMgr : TMonoSingleton<RateMgr>
    {
        public void RequestReview()
        {
            Log.i("RateMgr: review requested (no store here)");
        }
    }
}

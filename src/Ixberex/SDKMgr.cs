namespace Ixberex
{
    /// <summary>
    /// Loads the SDK settings at the start (ApplicationMgr.InitThirdLibConfig); the SDKs themselves
    /// start in ApplicationMgr.InitSDK.
    /// </summary>
    public class SDKMgr : TMonoSingleton<SDKMgr>
    {
        public void Init()
        {
            SDKConfig config = SDKConfig.S;
            Log.i("Init[SDKMgr] ads: {0}, bugly: {1}", config.adsConfig.isEnable, config.buglyConfig.isEnable);
        }
    }
}

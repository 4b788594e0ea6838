using UnityEngine;

namespace Ixberex
{
    public class BuglyMgr : TSingleton<BuglyMgr>
    {
        public BuglyMgr() { }

        public void Init()
        {
            // When the config disables Bugly, nothing is configured or initialized. Debug mode is
            // set before InitWithAppId.
            if (!SDKConfig.S.buglyConfig.isEnable)
            {
                return;
            }
            BuglyAgent.ConfigDebugMode(SDKConfig.S.buglyConfig.isDebugMode);
            BuglyAgent.InitWithAppId(GetBuglyID(SDKConfig.S.buglyConfig));
            Log.i($"Init[" + this.GetType().Name + "]");
        }

        private string GetBuglyID(BuglyConfig config)
        {
#if UNITY_IOS
            return config.buglyID_iOS;
#else
            return config.buglyID_Android;
#endif
        }
    }
}

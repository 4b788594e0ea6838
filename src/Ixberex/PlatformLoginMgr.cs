using System;

namespace Ixberex
{
    /// <summary>
    /// Platform sign-in. There is no sign-in service here, so the start goes on at once.
    /// </summary>
    public class PlatformLoginMgr : TMonoSingleton<PlatformLoginMgr>
    {
        public void InitPlatformLogin(Action onLoginFinish)
        {
            Log.i("PlatformLoginMgr: no sign-in service, going on");
            if (onLoginFinish != null)
            {
                onLoginFinish();
            }
        }
    }
}

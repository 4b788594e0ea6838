using System;

namespace Ixberex
{
    /// <summary>
    /// Calls onUpdate once a frame, for code that is not a MonoBehaviour.
    /// </summary>
    public class AppLoopMgr : TMonoSingleton<AppLoopMgr>
    {
        public Action onUpdate;

        protected virtual void Update()
        {
            if (onUpdate != null)
            {
                onUpdate();
            }
        }
    }
}

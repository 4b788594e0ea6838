using System;

namespace Ixberex
{
    /// <summary>
    /// Settings of one SDK (ads, crash reporting). adapterClassName names the adapter class that
    /// AdsMgr creates by reflection; an SDK without an adapter leaves it empty.
    /// </summary>
    [Serializable]
    public class SDKAdapterConfig
    {
        public bool isEnable;
        public bool isDebugMode;

        public virtual string adapterClassName
        {
            get { return string.Empty; }
        }
    }
}

// Stand-in for the ValviVex ad SDK's AdFailedToLoadEventArgs (ValviVex.Api): carries a load error.
using System;

namespace ValviVex.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {
        public AdError AdError { get; set; }
    }
}

// Stand-in for the ValviVex ad SDK's TrackerEventArgs (ValviVex.Api): carries a tracker event's info.
using System;

namespace ValviVex.Api
{
    public class TrackerEventArgs : EventArgs
    {
        public TrackerInfo TrackerInfo { get; set; }
    }
}

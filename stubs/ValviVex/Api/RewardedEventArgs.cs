// Stand-in for the ValviVex ad SDK's RewardedEventArgs (ValviVex.Api): carries the reward granted.
using System;

namespace ValviVex.Api
{
    public class RewardedEventArgs : EventArgs
    {
        public RewardItem RewardItem { get; set; }
    }
}

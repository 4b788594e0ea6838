/*
 * Holds the reward type and amount reported by a native reward callback and returns both unchanged
 * through the reward item client interface.
 */
using ValviVex.Common;

namespace ValviVex.Platforms.iOS
{
    public class RewardItemClient : IRewardItemClient
    {
        private readonly string mRewardType;

        private readonly int mAdmount;

        public RewardItemClient(string rewardType, int adMount)
        {
            mRewardType = rewardType;
            mAdmount = adMount;
        }

        public string GetRewardType()
        {
            return mRewardType;
        }

        public int GetAmount()
        {
            return mAdmount;
        }
    }
}

// Stand-in for the ValviVex ad SDK's reward item in the editor (UnityEditor.Platforms): the fixed
// reward an editor rewarded video grants.
using ValviVex.Common;

namespace UnityEditor.Platforms
{
    public class RewardItemClient : IRewardItemClient
    {
        private readonly string m_RewardType;
        private readonly int m_Amount;

        public RewardItemClient(string rewardType, int amount)
        {
            m_RewardType = rewardType;
            m_Amount = amount;
        }

        public string GetRewardType()
        {
            return m_RewardType;
        }

        public int GetAmount()
        {
            return m_Amount;
        }
    }
}

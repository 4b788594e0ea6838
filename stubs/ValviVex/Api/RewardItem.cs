// Stand-in for the ValviVex ad SDK's RewardItem (ValviVex.Api): the reward a rewarded video grants,
// read from the platform's reward item client.
using ValviVex.Common;

namespace ValviVex.Api
{
    public class RewardItem
    {
        private readonly IRewardItemClient m_Client;

        public RewardItem(IRewardItemClient client)
        {
            m_Client = client;
        }

        public string GetRewardType()
        {
            return m_Client.GetRewardType();
        }

        public int GetAmount()
        {
            return m_Client.GetAmount();
        }
    }
}

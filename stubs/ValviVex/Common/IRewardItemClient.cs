// Stand-in for the ValviVex ad SDK's IRewardItemClient (ValviVex.Common): the reward a rewarded
// video grants.
namespace ValviVex.Common
{
    public interface IRewardItemClient
    {
        string GetRewardType();

        int GetAmount();
    }
}

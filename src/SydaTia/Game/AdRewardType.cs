namespace SydaTia.Game
{
    // The names are the ad reward scene tags.
    public enum AdRewardType
    {
        RewardScene1,
        RewardScene2,
        RewardScene3
    }
}

/*
 * Holds a Java reward item taken from the rewarded-video callback. Each getter reads the type or
 * amount by a fresh JNI call, so no value is cached on the C# side.
 */
using UnityEngine;
using ValviVex.Common;

namespace ValviVex.Platforms.Android
{
    public class RewardItemClient : IRewardItemClient
    {
        private AndroidJavaObject mRewardItem;

        public RewardItemClient(AndroidJavaObject rewardItem)
        {
            this.mRewardItem = rewardItem;
        }

        public string GetRewardType()
        {
            return mRewardItem.Call<string>("getType");
        }

        public int GetAmount()
        {
            return mRewardItem.Call<int>("getAmount");
        }
    }
}

/*
 * Reward handler that pays coins equal to the merge manager's current damage value times amount,
 * and shows that sum, shortened, in a localized message.
 */
using Ixberex;

namespace SydaTia.Game
{
    public class RewardHandler : IBaseHandler
    {
        public void handler(int amount, params object[] param)
        {
            var value = TSingleton<MergeMgr>.S.GetDmg() * amount;
            PlayerInfoMgr.AddCoins(value);
            TSingleton<FloatMessage>.S.ShowMsg(string.Format(TDLanguageTable.Get("wheelCoinReward"), value.BigToShortString()));
        }
    }
}

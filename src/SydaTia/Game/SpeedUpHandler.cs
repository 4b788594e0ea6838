/*
 * Reward handler that grants one speed-up period through the game data, whatever amount is, and
 * shows a localized message.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class SpeedUpHandler : IBaseHandler
    {
        public void handler(int amount, params object[] param)
        {
            DataClassHandler<GameData>.data.AddSpeedUpTime();
            TSingleton<FloatMessage>.S.ShowMsg(TDLanguageTable.Get("wheelSpeedReward"));
        }
    }
}

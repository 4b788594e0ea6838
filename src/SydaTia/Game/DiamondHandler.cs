/*
 * Reward handler that adds amount diamonds to the player and shows a localized diamond reward
 * message; param is ignored.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class DiamondHandler : IBaseHandler
    {
        public void handler(int amount, params object[] param)
        {
            PlayerInfoMgr.AddDiamond(amount);
            TSingleton<FloatMessage>.S.ShowMsg(TDLanguageTable.Get("wheelDiamondReward"));
        }
    }
}

/*
 * Reward handler that adds amount gift boxes to the merge manager, each from a separate
 * TDCannonBoxTable.GetRandomFreeAd call. It then shows one localized gift message, which appears
 * even when amount is 0.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class PlaneHandler : IBaseHandler
    {
        public void handler(int amount, params object[] param)
        {
            for (int i = 0; i < amount; ++i)
            {
                TSingleton<MergeMgr>.S.AddGiftBoxCount(TDCannonBoxTable.GetRandomFreeAd());
            }
            TSingleton<FloatMessage>.S.ShowMsg(TDLanguageTable.Get("wheelGiftReward"));
        }
    }
}

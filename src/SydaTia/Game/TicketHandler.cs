/*
 * Reward handler that opens the reward panel on top and passes amount to it as data.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class TicketHandler : IBaseHandler
    {
        public void handler(int amount, params object[] param)
        {
            TMonoSingleton<UIMgr>.S.OpenTopPanel(UIID.RewardPanel, null, amount);
        }
    }
}

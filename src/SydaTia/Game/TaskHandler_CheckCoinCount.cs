/*
 * Tracks coins: progress starts from the player's coin total and grows by each CheckCoinCount
 * event's count. The goal scales the table goal by MergeMgr's GetDmg value; goal 10 with a value
 * of 50 gives 500.
 */
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    public class TaskHandler_CheckCoinCount : TaskHandler
    {
        protected override void RegisterEvent()
        {
            m_EventId = EventID.CheckCoinCount;
            base.RegisterEvent();
        }

        protected override void LoadCurrentNum()
        {
            m_Data.current = PlayerInfoMgr.playerCoins.ToString();
        }
        protected override void UpdateData(BigInteger count)
        {
            m_Data.AddCurrent(count);
        }
        public override string GetGoal()
        {
            BigInteger maxdps = TSingleton<MergeMgr>.S.GetDmg ();
            return (maxdps * new BigInteger (m_TdQuest.questGoal)).ToString();
        }
    }
}

/*
 * Counts CheckBrickSnowCount events, adding one per event whatever the count argument is, and
 * keeps the base's empty LoadCurrentNum.
 */
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    public class TaskHandler_CheckBrickSnowCount : TaskHandler
    {
        protected override void RegisterEvent()
        {
            m_EventId = EventID.CheckBrickSnowCount;
            base.RegisterEvent();
        }


        protected override void UpdateData(BigInteger count)
        {
            m_Data.AddCurrent(new BigInteger(1));
        }
    }
}

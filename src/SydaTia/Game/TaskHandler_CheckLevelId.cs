/*
 * Listens to UpdatePlaneBuyLevel rather than an event named after the class, and adds one to the
 * task's progress each time it fires.
 */
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    public class TaskHandler_CheckLevelId : TaskHandler
    {
        protected override void RegisterEvent()
        {
            m_EventId = EventID.UpdatePlaneBuyLevel;
            base.RegisterEvent();
        }
        protected override void LoadCurrentNum()
        {
        }
        protected override void UpdateData(BigInteger count)
        {
            m_Data.AddCurrent(new BigInteger(1));
        }

    }
}

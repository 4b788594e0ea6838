/*
 * Handler bound to CheckWheelCount that adds one to the task's progress per event, whatever count
 * the event carries.
 */
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    public class TaskHandler_CheckWheelCount : TaskHandler
    {
        protected override void RegisterEvent()
        {
            m_EventId = EventID.CheckWheelCount;

            base.RegisterEvent();
        }

        protected override void LoadCurrentNum()
        {
            
        }
        protected override void UpdateData(BigInteger count)
        {
            m_Data.AddCurrent (new BigInteger(1));
        }
    }
}

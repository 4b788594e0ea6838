/*
 * Handler bound to CheckSpeedUp that adds one to the task's progress per event and ignores the
 * event's count argument.
 */
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    public class TaskHandler_CheckSpeedUp : TaskHandler
    {
        protected override void RegisterEvent()
        {
            m_EventId = EventID.CheckSpeedUp;
            base.RegisterEvent();
        }

        protected override void LoadCurrentNum()
        {
            
        }
        protected override void UpdateData(BigInteger count)
        {
            m_Data.AddCurrent(new BigInteger (1));
        }
    }
}

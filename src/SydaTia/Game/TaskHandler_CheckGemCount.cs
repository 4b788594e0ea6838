/*
 * Adds each CheckGemCount event's count argument to the task's current value; loading leaves the
 * stored value unchanged.
 */
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    public class TaskHandler_CheckGemCount : TaskHandler
    {
        protected override void RegisterEvent()
        {
            m_EventId = EventID.CheckGemCount;
            base.RegisterEvent();
        }
        protected override void LoadCurrentNum()
        {
            
        }
        protected override void UpdateData(BigInteger count)
        {
            m_Data.AddCurrent(count);
        }
    }
}

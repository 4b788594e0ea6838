/*
 * Mirrors the grade rather than adding to it: both the initial load and every CheckGradeCount
 * event overwrite the task's current value with GameData's grade as a string.
 */
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    public class TaskHandler_CheckGradeCount : TaskHandler
    {
        protected override void RegisterEvent()
        {
            m_EventId = EventID.CheckGradeCount;
            base.RegisterEvent();
        }

        protected override void LoadCurrentNum()
        {
            m_Data.current = DataClassHandler<GameData>.data.grade.ToString();
        }
        protected override void UpdateData(BigInteger count)
        {
            m_Data.current = DataClassHandler<GameData>.data.grade.ToString();
        }
    }
}

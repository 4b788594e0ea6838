/*
 * Tracks one task's progress, held as decimal strings compared through BigInteger, together with
 * its state. BindQuestConf copies the id and goal from the table and creates the handler named by
 * the row. SetActive registers or unregisters that handler and takes the goal from it. AddCurrent
 * raises progress up to the goal, and CheckComplete marks the task Completed and sends
 * TaskStateChanged once the goal is reached.
 */
using System;
using QuickEngine.Extensions;
using Ixberex;

namespace SydaTia.Game
{
    public class TaskRecorder : DataDirtyHandler
    {
        public int id;
        public TaskStateEnum state;
        public string current = "0";
        public string goal;
        public TaskType taskType;
        public string reward;
        private TaskHandler m_Handler;

        #region 必须要定义无参的构造函数

        public TaskRecorder()
        {
        }
        #endregion

        public TaskHandler GetHandler()
        {
            return m_Handler;
        }

        #region API
        public void ResetData()
        {
            state = TaskStateEnum.Active;
            current = "0";
            TDTask quest = TDTaskTable.GetData(id);
            // Only reward type "0" scales with damage: the table value times MergeMgr's damage,
            // for example 20 * 3 = 60.
            if ("0".Equals(quest.rewardType))
            {
                reward = (int.Parse(quest.rewardValue)*TSingleton<MergeMgr>.S.GetDmg()).ToString();
            }
            SetDataDirty();
        }

        public float CheckComplete()
        {
            if (this.state != TaskStateEnum.Active)
            {
                // Any state other than Active reports full progress, so inactive and completed
                // tasks both return 1.
                return 1;
            }
            if (new BigInteger(current) >= new BigInteger(goal))
            {
                current = goal;
                state = TaskStateEnum.Completed;
                TSingleton<EventSystem>.S.Send(EventID.TaskStateChanged);
                SetDataDirty();
                return 1;
            }
            // Progress fraction through doubles; for example, current 30 and goal 120 give 0.25.
            return (float)( double .Parse( current) / double .Parse( goal));
        }

        public void AddCurrent(BigInteger val)
        {
            // Inactive tasks ignore progress; completed ones still accept it but stay capped at
            // the goal.
            if (this.state == TaskStateEnum.InActive)
            {
                return;
            }
            if (val != 0)
            {
                BigInteger cur = new BigInteger(current);
                cur += val;
                if (cur > new BigInteger(goal))
                {
                    cur = new BigInteger(goal);
                }
                current = cur.ToString();
                SetDataDirty();
            }
        }
        #endregion
        /// <summary>
        /// For a saved task: recreates the handler and registers it only when the task is not
        /// InActive.
        /// </summary>
        public void BindQuestConf()
        {
            TDTask quest = TDTaskTable.GetData(id);
            m_Handler = GameExtensions.CreateHandler<TaskHandler>("SydaTia.Game.TaskHandler_" + quest.handler);
            if (state != TaskStateEnum.InActive)
            {
                m_Handler.RegisterHandler(this);
            }
        }

        public void BindQuestConf(TDTask quest)
        {
            id = quest.id;
            goal = quest.questGoal;
            m_Handler = GameExtensions.CreateHandler<TaskHandler>("SydaTia.Game.TaskHandler_" + quest.handler);
            SetDataDirty();
        }

        /// <summary>
        /// 设置激活，当任务进度清零，并注册计数事件， 
        /// 反之解除计数事件，进度清零
        /// </summary>
        /// <param name="active">If set to <c>true</c> active.</param>
        public void SetActive(bool active)
        {
            if (active)
            {
                state = TaskStateEnum.Active;
                m_Handler.RegisterHandler(this);
                goal = m_Handler.GetGoal();
            }
            else
            {
                current = "0";
                state = TaskStateEnum.InActive;
                m_Handler.UnRegisterHandler();
            }
            SetDataDirty();
        }

        public void SetNextProcess()
        {
        }
    }
}

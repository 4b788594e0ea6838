/*
 * Reaches the daily task list kept in the saved game data. GetReward resets the daily task and
 * sends the task events. GetCurrentTask chooses a task by the reward count.
 */
using UnityEngine;
using Ixberex;
namespace SydaTia.Game
{
	/// <summary>
	/// 任务管理器
	/// </summary>
	public class TaskMgr : TSingleton<TaskMgr>
	{
		private TaskData m_TaskData;

		public void Init()
		{
			m_TaskData = DataClassHandler<GameData>.data.taskData;
		}

		public void GetReward(TaskType type = TaskType.Daily)
		{
			TaskRecorder record = null;
			switch (type)
			{
				// Only Daily resets a task; other types still send both events.
				case TaskType.Daily:
					DataClassHandler<GameData>.data.taskData.ResetTask();
					break;
			}

			TSingleton<EventSystem>.S.Send(EventID.OnTaskAdd);    //任务完成动画
			TSingleton<EventSystem>.S.Send(EventID.TaskStateChanged);//刷新面板
		}

		public TaskRecorder GetCurrentTask()
		{
			// The index wraps around: with 3 daily tasks and rewardCount 5, task 2 is returned.
			return DataClassHandler<GameData>.data.taskData.lstDailyTasks[DataClassHandler<GameData>.data.taskData.rewardCount % DataClassHandler<GameData>.data.taskData.lstDailyTasks.Count];
		}

	}
}

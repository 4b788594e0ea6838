/*
 * Holds the saved daily tasks as a list plus a lazily built lookup by id. InitAllTasks adds a
 * recorder for each table task that is missing and rebinds the handlers of saved ones. It may then
 * activate the first task. ResetTask pays out the current task once it is completed and moves on
 * to the next in a cycle counted by rewardCount.
 */
namespace SydaTia.Game
{
    using Ixberex;
    using QuickEngine.Extensions;
    using System.Collections.Generic;
    using UnityEngine;

    public class TaskData : DataDirtyHandler
    {
        public List<TaskRecorder> lstDailyTasks;
        private Dictionary<int, TaskRecorder> m_DicDailyTasks;
        public bool isNew;
        public int taskPassDay;
        public int rewardCount;
        public void InitAllTasks()
        {
            // One-time wipe of old save data; isNew then stays true, so later calls keep the saved
            // tasks.
            if (!isNew)
            {
                lstDailyTasks = null;
                rewardCount = 0;
                isNew = true;
                SetDataDirty ();
            }
            foreach (TDTask quest in TDTaskTable.GetDicDaily.Values)
            {
                if (GetDailyMap().ContainsKey(quest.id) == false)
                {
                    TaskRecorder recorder = new TaskRecorder();
                    recorder.taskType = TaskType.Daily;
                    recorder.SetDirtyRecorder(this.m_Recorder);
                    recorder.state = TaskStateEnum.InActive;
                    recorder.BindQuestConf (quest);
                    recorder.SetActive(false);
                    GetDailyMap().TryAddKey(recorder.id, recorder);
                    lstDailyTasks.Add(recorder);
                    SetDataDirty ();
                }
                else
                {
                    GetDailyMap()[quest.id].BindQuestConf();
                }
            }
            StartTask();
        }

        public void StartTask()
        {
            // The first task starts only when no reward has been claimed yet, the task is InActive
            // and the SignGuide pref is 1.
            if (rewardCount == 0 && lstDailyTasks[0].state == TaskStateEnum.InActive && PlayerPrefs.GetInt("SignGuide", 0) == 1)
            {
                lstDailyTasks[0].SetActive (true);
            }
        }

        public Dictionary<int, TaskRecorder> GetDailyMap()
        {
            // Built once from lstDailyTasks, so later additions must go to both, as InitAllTasks
            // does.
            if (m_DicDailyTasks == null)
            {
                m_DicDailyTasks = new Dictionary<int, TaskRecorder>();
                if (lstDailyTasks == null)
                {
                    lstDailyTasks = new List<TaskRecorder>();
                }
                for (int i = 0; i < lstDailyTasks.Count; i++) {
                    m_DicDailyTasks.Add (lstDailyTasks [i].id, lstDailyTasks [i]);
                }
            }
            return m_DicDailyTasks;
        }

        public void ResetDailyTask()
        {
           
        }

        public void ResetTask()
        {
            // rewardCount walks the list in a cycle: with 3 tasks and rewardCount 4, task 1 is
            // current, and a claim moves to task 2 and reports round 2.
            int subIndex = rewardCount % lstDailyTasks.Count;
            if (lstDailyTasks [subIndex].state == TaskStateEnum.Completed)
            {
                TMonoSingleton<DataAnalysisMgr>.S.CustomEvent ("GetTaskReward", string.Format("{0}_{1}", subIndex, rewardCount / lstDailyTasks.Count + 1));
                TMonoSingleton<SpawnMgr>.S.CreateDiamond (Vector3.zero, 5, int.Parse(TDTaskTable.GetData (lstDailyTasks [subIndex].id).rewardValue));
                lstDailyTasks [subIndex].SetActive (false);
                rewardCount++;
                subIndex = rewardCount % lstDailyTasks.Count;
                lstDailyTasks [subIndex].SetActive (true);
            }
        }
    }

}

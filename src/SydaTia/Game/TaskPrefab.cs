/*
 * Binds one task row in a list. SetData stores the task and its table entry, alternates the row
 * background, hooks the claim button and task events, and UpdateState refreshes the row whenever
 * those events fire.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class TaskPrefab : UListItemView
	{
		[SerializeField] Image m_ImgMaskBg;
		[SerializeField] Text m_TxtDes;
		[SerializeField] Text m_TxtFill;
		[SerializeField] Image m_ImgFill;
		[SerializeField] Image m_ImgIcon;
		[SerializeField] Text m_TxtReward;
		[SerializeField] Button m_BtnClaim;
		[SerializeField] GameObject m_Rewarded;
		AbstractPanel m_Panel;
		TaskRecorder m_Task;
		TDTask m_TdTask;

		public void SetData(AbstractPanel panel, TaskRecorder task, int index)
		{
			m_ImgMaskBg.gameObject.SetActive(index % 2 == 0);
			m_BtnClaim.onClick.RemoveAllListeners();
			m_BtnClaim.onClick.AddListener(GetReward);
			m_Panel = panel;
			m_Task = task;
			m_TdTask = TDTaskTable.GetData(task.id);

			// Unregistering before registering keeps a reused row from stacking duplicate handlers
			// when SetData runs again.
			TSingleton<EventSystem>.S.UnRegister<EventID>(EventID.OnTaskAdd, UpdateState);
			TSingleton<EventSystem>.S.UnRegister<EventID>(EventID.OnTaskEventTrigger, UpdateState);
			TSingleton<EventSystem>.S.Register<EventID>(EventID.OnTaskAdd, UpdateState);
			TSingleton<EventSystem>.S.Register<EventID>(EventID.OnTaskEventTrigger, UpdateState);
			UpdateState(0);
		}

		private void GetReward()
		{
			// Claiming opens the TaskDoubleValue panel with this row's task instead of granting
			// the reward here.
			TMonoSingleton<UIMgr>.S.OpenPanel(UIID.TaskDoubleValue, m_Task);
		}

		void UpdateState(int key, params object[] para)
		{
			UpdateUI();
		}

		void UpdateUI()
		{
			
		}

	}
}

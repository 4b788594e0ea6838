/*
 * Task dialog with two grid lists, daily and archive, switched by the daily toggle. Each open
 * registers for OnTaskAdd and TaskStateChanged events, runs both handlers once, and turns the
 * daily toggle on. The daily cell renderer binds each TaskPrefab to the matching entry of
 * GameData's lstDailyTasks.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class TaskPanel : AbstractAnimPanel
    {
        [SerializeField]
        private Button m_BtnClose;
        [SerializeField]
        private UGridListView m_DailyItemListView;
        [SerializeField]
        private UGridListView m_ArchiveItemListView;
        [SerializeField]
        private Toggle m_ToggleDaily;
        [SerializeField]
        private Toggle m_ToggleArchive;

        [SerializeField]
        private Image m_ImgWarning;

        protected override void OnUIInit()
        {
            base.OnUIInit();
            m_BtnClose.onClick.AddListener(HideSelfWithAnim);
            m_DailyItemListView.SetCellRenderer(OnCellRendererDaily);
            m_ArchiveItemListView.SetCellRenderer(OnCellRendererArchive);
            // Only the daily toggle has a listener, and turning it off shows the archive list.
            m_ToggleDaily.onValueChanged.AddListener(TaskToggle);
        }

        void TaskToggle(bool isOn)
        {
            m_DailyItemListView.gameObject.SetActive(isOn);
            m_ArchiveItemListView.gameObject.SetActive(!isOn);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);
            this.RegisterEvent<EventID>(EventID.OnTaskAdd, UpdateListViewCount);
            this.RegisterEvent<EventID>(EventID.TaskStateChanged, TaskStateChanged);
            UpdateListViewCount(0);
            // Set after the list counts are refreshed. If the toggle is already on, Unity fires no
            // event and the lists keep their current visibility.
            m_ToggleDaily.isOn = true;
            TaskStateChanged(0);
        }

        void TaskStateChanged(int key, params object[] para)
        {
        }

        void UpdateListViewCount(int key, params object[] para)
        {
        }

        private void OnCellRendererDaily(Transform root, int index)
        {
            // The index comes from the list view and must stay below lstDailyTasks.Count.
            root.GetComponent<TaskPrefab>().SetData(this, DataClassHandler<GameData>.data.taskData.lstDailyTasks[index], index);
        }

        private void OnCellRendererArchive(Transform root, int index)
        {
        }

        protected override void OnPanelHideComplete()
        {
            base.OnPanelHideComplete();
            CloseSelfPanel();
        }
    }
}

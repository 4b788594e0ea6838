/*
 * Guide trigger that reports whether TaskMgr's current task is complete. It checks once at Start
 * and again on each TaskStateChanged event. The listener gets false while the task is incomplete
 * and true once it is complete, after which the listener is dropped.
 */
using Ixberex;
using System;

namespace SydaTia.Game
{
    public class TaskCompleteTrigger : ITrigger
    {
        protected Action<bool, ITrigger> m_Listener;

        public bool isReady
        {
            get
            {
                TaskRecorder task = TSingleton<TaskMgr>.S.GetCurrentTask();
                // A CheckComplete result of 1 or more counts as done. For example, 0.75 gives
                // false and 1 gives true.
                return task.CheckComplete() >= 1f;
            }
        }

        public void SetParam(object[] param)
        {
        }

        public void Start(System.Action<bool, ITrigger> l)
        {
            m_Listener = l;
            TSingleton<EventSystem>.S.Register(EventID.TaskStateChanged, OnEventListerner);
            OnEventListerner(0);
        }

        public void Stop()
        {
            m_Listener = null;
            TSingleton<EventSystem>.S.UnRegister(EventID.TaskStateChanged, OnEventListerner);
        }

        private void OnEventListerner(int key, params object[] args)
        {
            if (m_Listener == null)
            {
                return;
            }

            if (isReady)
            {
                m_Listener(true, this);
                m_Listener = null;
            }
            else
            {
                m_Listener(false, this);
            }
        }
    }
}

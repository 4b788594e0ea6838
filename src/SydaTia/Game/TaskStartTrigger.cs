/*
 * Guide trigger that listens for OnTaskAdd after Start and forwards each event to the listener.
 * Because isReady is constant false, every event reports false and the handler never drops the
 * listener.
 */
using Ixberex;
using System;

namespace SydaTia.Game
{
    public class TaskStartTrigger : ITrigger
    {
        public bool isReady { get { return false; } }
        private int m_NeedTaskId;
        protected Action<bool, ITrigger> m_Listener;

        public void SetParam(object[] param)
        {
            // The first parameter must be integer text; int.Parse throws on anything else, such as
            // letters.
            m_NeedTaskId = int.Parse(param[0].ToString());
        }

        public void Start(System.Action<bool, ITrigger> l)
        {
            m_Listener = l;
            TSingleton<EventSystem>.S.Register(EventID.OnTaskAdd, OnEventListerner);
        }

        public void Stop()
        {
            m_Listener = null;
            TSingleton<EventSystem>.S.UnRegister(EventID.OnTaskAdd, OnEventListerner);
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

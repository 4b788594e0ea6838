/*
 * Guide trigger that turns ready on the first MoveTowerGuide event after Start. It sets m_IsClose,
 * reports true once and drops the listener, so further events do nothing.
 */
using Ixberex;
using System;

namespace SydaTia.Game
{
    public class MoveEnableTrigger : ITrigger
    {
        public bool isReady { get { return m_IsClose; } }
        private bool m_IsClose;
        protected Action<bool, ITrigger> m_Listener;

        public void SetParam(object[] param)
        {
        }

        public void Start(System.Action<bool, ITrigger> l)
        {
            // Cleared on each Start so that a reused trigger is not ready until a new event
            // arrives.
            m_IsClose = false;
            m_Listener = l;
            TSingleton<EventSystem>.S.Register(EventID.MoveTowerGuide, OnEventListerner);
        }

        public void Stop()
        {
            m_Listener = null;
            TSingleton<EventSystem>.S.UnRegister(EventID.MoveTowerGuide, OnEventListerner);
        }

        private void OnEventListerner(int key, params object[] args)
        {
            if (m_Listener == null)
            {
                return;
            }
            m_IsClose = true;
            m_Listener(true, this);
            m_Listener = null;
        }
    }
}

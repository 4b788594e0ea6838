/*
 * Guide trigger that waits for the WheelChanceChanged event and reports to the listener passed to
 * Start. isReady is constant true, so the first event after Start always reports true. The
 * listener is then cleared, so later events are ignored until Start is called again.
 */
using System;
using Ixberex;

namespace SydaTia.Game
{
    public class ChanceAddTrigger : ITrigger
    {
        protected Action<bool, ITrigger> m_Listener;
        private int m_NeedTaskId;

        public bool isReady { get { return true; } }

        public void SetParam(object[] param)
        {
        }

        public void Start(System.Action<bool, ITrigger> l)
        {
            m_Listener = l;
            TSingleton<EventSystem>.S.Register(EventID.WheelChanceChanged, OnEventListerner);
        }

        public void Stop()
        {
            m_Listener = null;
            TSingleton<EventSystem>.S.UnRegister(EventID.WheelChanceChanged, OnEventListerner);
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

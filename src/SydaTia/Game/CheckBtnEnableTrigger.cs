/*
 * Guide trigger that becomes ready when the UnLockPicBtn event arrives after Start.
 */
using Ixberex;
using System;

namespace SydaTia.Game
{
    public class CheckBtnEnableTrigger : ITrigger
    {
        private Action<bool, ITrigger> m_Listener;
        private bool m_IsBtnEnable;
        public bool isReady { get { return m_IsBtnEnable; } }

        public void SetParam(object[] param)
        {
        }

        public void Start(System.Action<bool, ITrigger> l)
        {
            m_Listener = l;
            // Reset so that a restarted trigger reads as not ready until a new event comes.
            m_IsBtnEnable = false;
            TSingleton<EventSystem>.S.Register(EventID.UnLockPicBtn, OnTriggerStart);
        }

        public void Stop()
        {
            TSingleton<EventSystem>.S.UnRegister(EventID.UnLockPicBtn, OnTriggerStart);
            m_Listener = null;
        }

        private void OnTriggerStart(int key, params object[] param)
        {
            if (m_Listener == null)
            {
                return;
            }
            // The flag is set before the callback, so a listener that reads isReady sees true. The
            // listener is then dropped, so only the first event reports.
            m_IsBtnEnable = true;
            m_Listener(true, this);
            m_Listener = null;
        }
    }
}

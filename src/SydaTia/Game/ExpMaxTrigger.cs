/*
 * Guide trigger that reports whether the player's current experience has reached the amount the
 * grade table requires for the current grade. It checks once at Start and again on each
 * UpdateExpGuide event. The listener gets false while experience is short and true once it is met,
 * after which the listener is dropped.
 */
using System;
using Ixberex;

namespace SydaTia.Game
{
    public class ExpMaxTrigger : ITrigger
    {
        protected Action<bool, ITrigger> m_Listener;

        public bool isReady
        {
            get
            {
                // Both amounts are wrapped in BigInteger before comparing. For example, current
                // 1500 against need 1200 makes isReady true.
                var table = TDGradeTable.GetData(DataClassHandler<GameData>.data.grade);
                BigInteger needExp = new BigInteger(table.needExp);
                BigInteger currentExp = new BigInteger(DataClassHandler<GameData>.data.currentExp);
                return currentExp >= needExp;
            }
        }

        public void SetParam(object[] param)
        {
        }

        public void Start(System.Action<bool, ITrigger> l)
        {
            m_Listener = l;
            TSingleton<EventSystem>.S.Register(EventID.UpdateExpGuide, OnEventListerner);
            // This immediate check lets an already-met condition fire without waiting for an
            // event.
            OnEventListerner(0);
        }

        public void Stop()
        {
            m_Listener = null;
            TSingleton<EventSystem>.S.UnRegister(EventID.UpdateExpGuide, OnEventListerner);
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

/*
 * Base for handlers that tie one task record to one event. RegisterHandler stores the record and
 * looks up its table row. If that row's needNew is 0, it loads the current value and checks
 * completion before subscribing. Each event then updates the record, rechecks it and broadcasts
 * OnTaskEventTrigger. Subclasses set m_EventId in RegisterEvent before calling the base.
 */
using UnityEngine;
using Ixberex;
namespace SydaTia.Game
{
    public class TaskHandler : BasicHandler
    {
        protected TaskRecorder m_Data;
        protected EventID m_EventId;
        protected TDTask m_TdQuest;
        public EventID EventId
        {
            get { return this.m_EventId; }
        }
        protected virtual void RegisterEvent()
        {
            EventSystem.S.Register(m_EventId, OnEventTrigger);
        }

        protected virtual void UnRegisterEvent()
        {
            EventSystem.S.UnRegister(m_EventId, OnEventTrigger);
        }

        protected virtual void LoadCurrentNum()
        {
            
        }

        protected virtual void OnEventTrigger(int key, params object[] param)
        {
            BigInteger count = new BigInteger(0);
            if(param != null && param.Length>0){
                // The first argument is parsed from its string form; with no arguments the count
                // stays 0.
                count = new BigInteger (param [0].ToString ());
            }
            UpdateData(count);
            m_Data.CheckComplete();
            EventSystem.S.Send(EventID.OnTaskEventTrigger, m_Data);
        }
        protected virtual void UpdateData(BigInteger count)
        {
        }
        public void RegisterHandler(TaskRecorder data)
        {
            this.m_Data = data;
            m_TdQuest = TDTaskTable.GetData (m_Data.id);
            if (m_TdQuest != null && m_TdQuest.needNew == 0) {
                LoadCurrentNum ();
                m_Data.CheckComplete();
            }
            RegisterEvent();
        }

        public void UnRegisterHandler()
        {
            UnRegisterEvent();
        }

        public virtual string GetGoal(){
            return m_TdQuest.questGoal;
        }
    }
}

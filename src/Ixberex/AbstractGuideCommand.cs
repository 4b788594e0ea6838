using System;

namespace Ixberex
{
    /// <summary>
    /// One action of a guide step, built by class name from the guide data. GuideMgr calls
    /// SetParam, then Start; the command calls FinishStep when what it waits for has happened,
    /// and when its step ends every command of it gets OnFinish(false) (true: cleaned up without its
    /// step having ended).
    /// </summary>
    public abstract class AbstractGuideCommand
    {
        private Action<AbstractGuideCommand> m_OnFinishListener;
        private bool m_IsRunning;
        private bool m_IsFinish;

        public virtual void SetParam(object[] pv)
        {
        }

        /// <summary>
        /// Runs the command; the listener is called once when the command calls FinishStep.
        /// </summary>
        public void Start(Action<AbstractGuideCommand> onFinish)
        {
            m_OnFinishListener = onFinish;
            m_IsFinish = false;
            m_IsRunning = true;
            OnStart();
        }

        /// <summary>
        /// Ends the command: OnFinish(forceClean) once, whether or not it called FinishStep.
        /// </summary>
        public void Finish(bool forceClean)
        {
            if (!m_IsRunning)
            {
                return;
            }
            m_IsRunning = false;
            m_OnFinishListener = null;
            OnFinish(forceClean);
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnFinish(bool forceClean)
        {
        }

        protected void FinishStep()
        {
            if (!m_IsRunning || m_IsFinish)
            {
                return;
            }
            m_IsFinish = true;
            Action<AbstractGuideCommand> listener = m_OnFinishListener;
            if (listener != null)
            {
                listener(this);
            }
        }
    }
}

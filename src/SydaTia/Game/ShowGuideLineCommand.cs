/*
 * Guide step that shows a guide line keyed by its first parameter and finishes when an AddWord
 * event carries the same key. Starting sends ShowGuideLine with true and the key. A matching event
 * sends it with false, unregisters and finishes the step.
 */
using Ixberex;

namespace SydaTia.Game
{
    public class ShowGuideLineCommand : AbstractGuideCommand
    {
        private string m_Params;
        private bool m_NeedClose = true;

        /// <summary>
        /// Both fields come from the first parameter: it is parsed as a bool into m_NeedClose and
        /// kept as text in m_Params. Exceptions are logged and not rethrown.
        /// </summary>
        public override void SetParam(object[] pv)
        {
            if (pv.Length == 0)
            {
                Log.w("ShowGuideLineCommand Init With Invalid Param.");
                return;
            }
            try
            {
                m_NeedClose = Helper.String2Bool(pv[0].ToString());
                if (pv.Length > 0)
                {
                    m_Params = pv[0].ToString();
                }
            }
            catch (System.Exception e)
            {
                Log.e(e);
            }
        }

        protected override void OnStart()
        {
            TSingleton<EventSystem>.S.Send(EventID.ShowGuideLine, true, m_Params);
            TSingleton<EventSystem>.S.Register<EventID>(EventID.AddWord, OnFinishStep);
        }

        protected override void OnFinish(bool forceClean)
        {
            TSingleton<EventSystem>.S.UnRegister<EventID>(EventID.AddWord, OnFinishStep);
        }

        private void OnFinishStep(int key, params object[] para)
        {
            // Events whose first argument differs from the key, such as a different word, are
            // ignored and the step keeps waiting.
            if (para != null && para.Length > 0 && para[0].ToString() == m_Params)
            {
                TSingleton<EventSystem>.S.Send(EventID.ShowGuideLine, false);
                TSingleton<EventSystem>.S.UnRegister<EventID>(EventID.AddWord, OnFinishStep);
                FinishStep();
            }
        }
    }
}

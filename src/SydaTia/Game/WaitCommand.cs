/*
 * Guide step that finishes itself after a delay read from its first parameter, using the Timer
 * singleton.
 */
using Ixberex;

namespace SydaTia.Game
{
    public class WaitCommand : AbstractGuideCommand
    {
        private float m_WaitTime;

        public override void SetParam(object[] pv)
        {
            if (pv == null || pv.Length == 0)
            {
                Log.w("GuideHandCommand Init With Invalid Param.");
                return;
            }
            // float.Parse throws on non-numeric text. With no parameters the delay stays 0.
            m_WaitTime = float.Parse(pv[0].ToString());
        }

        protected override void OnStart()
        {
            TMonoSingleton<Timer>.S.Post2Really((count) => FinishStep(), m_WaitTime);
        }

        protected override void OnFinish(bool forceClean)
        {

        }
    }
}

/*
 * Guide step that ends on any touch start reported by EasyTouch. It subscribes when the step
 * starts and unsubscribes when the step finishes.
 */
using HedgehogTeam.EasyTouch;

namespace SydaTia.Game
{
    public class ScreenTouchCommand : Ixberex.AbstractGuideCommand
    {
        public override void SetParam(object[] pv)
        {
        }

        protected override void OnStart()
        {
            EasyTouch.On_TouchStart += OnTouchStart;
        }

        protected override void OnFinish(bool forceClean)
        {
            EasyTouch.On_TouchStart -= OnTouchStart;
        }

        private void OnTouchStart(Gesture ges)
        {
            FinishStep();
        }
    }
}

// Stand-in for EasyTouch 5's EasyTouch (HedgehogTeam.EasyTouch): the four static touch events the project
// subscribes to. There is no touch screen, so nothing raises them on its own: the Player and tests raise a touch
// through RaiseTouchStart/RaiseTouchDown/RaiseTouchUp/RaiseDoubleTap, which call every handler with the gesture.
namespace HedgehogTeam.EasyTouch
{
    public static class EasyTouch
    {
        public delegate void TouchStartHandler(Gesture gesture);
        public delegate void TouchDownHandler(Gesture gesture);
        public delegate void TouchUpHandler(Gesture gesture);
        public delegate void DoubleTapHandler(Gesture gesture);

        /// <summary>A finger touched the screen.</summary>
        public static event TouchStartHandler On_TouchStart;
        /// <summary>A finger stays on the screen (raised each frame while it does, moving or not).</summary>
        public static event TouchDownHandler On_TouchDown;
        /// <summary>A finger left the screen.</summary>
        public static event TouchUpHandler On_TouchUp;
        public static event DoubleTapHandler On_DoubleTap;

        public static void RaiseTouchStart(Gesture gesture)
        {
            On_TouchStart?.Invoke(gesture);
        }

        public static void RaiseTouchDown(Gesture gesture)
        {
            On_TouchDown?.Invoke(gesture);
        }

        public static void RaiseTouchUp(Gesture gesture)
        {
            On_TouchUp?.Invoke(gesture);
        }

        public static void RaiseDoubleTap(Gesture gesture)
        {
            On_DoubleTap?.Invoke(gesture);
        }
    }
}

// Stand-in for the engine's Screen (UnityEngine): a 1080x1920 portrait screen.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
        public static float dpi => 440f;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }
}

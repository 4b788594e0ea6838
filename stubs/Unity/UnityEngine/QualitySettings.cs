// Stand-in for the engine's QualitySettings (UnityEngine): kept values, no effect.
namespace UnityEngine
{
    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }
}

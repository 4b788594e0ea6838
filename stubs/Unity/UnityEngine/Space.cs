// Stand-in for the engine's Space (UnityEngine): world or self coordinates for Translate/Rotate.
namespace UnityEngine
{
    public enum Space
    {
        World = 0,
        Self = 1,
    }
}

// Stand-in for the engine's AudioClip (UnityEngine): a blank sound asset (plays nothing) of a length.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; set; } = 1f;
    }
}

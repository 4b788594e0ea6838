// Stand-in for the engine's AnimationState (UnityEngine): one clip's playback settings in an Animation.
namespace UnityEngine
{
    public class AnimationState
    {
        public string name { get; set; }
        public float length { get; set; }
        public float speed { get; set; } = 1f;
        public float normalizedTime { get; set; }
        public float time { get; set; }
        public bool enabled { get; set; }
    }
}

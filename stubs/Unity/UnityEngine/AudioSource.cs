// Stand-in for the engine's AudioSource (UnityEngine): plays no sound; isPlaying holds from Play for the
// clip's length (for ever when looping) or until Stop.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        private float m_End = -1f;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying => m_End >= 0f && (loop || Time.unscaledTime < m_End);

        public void Play() => m_End = Time.unscaledTime + (clip != null ? clip.length : 0f);
        public void Stop() => m_End = -1f;
        public void PlayOneShot(AudioClip oneShot, float volumeScale = 1f) { }
    }
}

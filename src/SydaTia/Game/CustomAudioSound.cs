using UnityEngine;

namespace SydaTia.Game
{
    /// <summary>
    /// Holds a SoundType for this GameObject; it has no behaviour of its own.
    /// </summary>
    public class CustomAudioSound : MonoBehaviour
    {
        public SoundType SoundType;
    }
}

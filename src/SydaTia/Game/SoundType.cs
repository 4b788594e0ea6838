namespace SydaTia.Game
{
    // Serialized on CustomAudioSound.
    public enum SoundType
    {
        Normal = 0,
        Cost = 1,
        Close = 2
    }
}

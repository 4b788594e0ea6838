namespace SydaTia.Game
{
    // The level starts in the default value, so 0 is Start.
    public enum LevelState
    {
        Start = 0,
        Die = 1
    }
}

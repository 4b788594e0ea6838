namespace SydaTia.Game
{
    // WheelPanel casts its open argument: GameData opens it with 0 for a free spin.
    public enum WheelState
    {
        Free = 0,
        Ad = 1
    }
}

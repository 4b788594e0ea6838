/*
 * Box kinds; None is 0, the default of an unset field.
 */
namespace SydaTia.Game
{
    public enum BoxType
    {
        None = 0,
        Free,
        SmallBox,
        BigBox
    }
}

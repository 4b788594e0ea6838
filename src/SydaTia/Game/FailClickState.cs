/*
 * Reasons a click can fail; None is 0, the enum's default value.
 */
namespace SydaTia.Game
{
    public enum FailClickState
    {
        None = 0,
        Max,
        Currently,
        NotEnoughMoney,
        NotEnoughGrid
    }
}

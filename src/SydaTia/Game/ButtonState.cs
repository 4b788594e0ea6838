/*
 * Button states, numbered 0 to 3 in declaration order.
 */
namespace SydaTia.Game
{
    public enum ButtonState
    {
        CostCoin,
        CostDiamond,
        Ad,
        Lock
    }
}

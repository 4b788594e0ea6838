/*
 * Currency kinds, numbered 0 to 2 in declaration order.
 */
namespace SydaTia.Game
{
    public enum CoinType
    {
        Coin,
        Piggy,
        Gem
    }
}

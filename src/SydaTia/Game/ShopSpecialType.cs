namespace SydaTia.Game
{
    // The names are the upgradeItem keys of the shop rows; SpecialShopPrefab casts the row index,
    // so the shop rows follow this order.
    public enum ShopSpecialType
    {
        bonus = 0,
        strengh = 1,
        discount = 2
    }
}

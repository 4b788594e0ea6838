namespace SydaTia.Game
{
    // Saved as GridInfo.type (int); MergeMgr.GetDmg reads 0 as a spawn cell.
    public enum GridType
    {
        Spwan = 0,
        Shoot = 1,
        Creat = 2
    }
}

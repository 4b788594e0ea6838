namespace Ixberex
{
    /// <summary>
    /// Where a banner shows. The numbers equal ValviVex.Api.BannerAdPosition's, because
    /// ValviVexBannerHandler casts one to the other; CustomDefine places it on AdInterface.adCustomGrid.
    /// </summary>
    public enum AdPosition
    {
        CustomDefine = -1,
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
        Center = 6,
    }
}

// Stand-in for the ValviVex ad SDK's BannerAdPosition (ValviVex.Api). The numbers equal
// Ixberex.AdPosition's, because ValviVexBannerHandler casts one to the other.
namespace ValviVex.Api
{
    public enum BannerAdPosition
    {
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
        Center = 6,
    }
}

// Stand-in for the ValviVex ad SDK's SplashOrientation (ValviVex.Api). The Android client sends the
// number to Java; the values follow Android's screen orientation constants (landscape 0, portrait 1).
namespace ValviVex.Api
{
    public enum SplashOrientation
    {
        Landscape = 0,
        Portrait = 1,
    }
}

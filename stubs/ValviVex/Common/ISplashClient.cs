// Stand-in for the ValviVex ad SDK's ISplashClient (ValviVex.Common): the splash ad client, shown
// in one orientation (the Android client raises no events).
using ValviVex.Api;

namespace ValviVex.Common
{
    public interface ISplashClient
    {
        void Show(SplashOrientation orientation);
    }
}

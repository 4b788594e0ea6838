// Stand-in for the ValviVex ad SDK's editor splash ad UnityEditor.Platforms.SplashClient: show only
// logs (splash clients raise no events). Nothing is drawn or paid.
using ValviVex.Api;
using ValviVex.Common;
using ValviVex.Common.Utils;

namespace UnityEditor.Platforms
{
    public class SplashClient : ISplashClient
    {
        private readonly string m_AdUnitId;

        public SplashClient(string adUnitId)
        {
            m_AdUnitId = adUnitId;
        }

        public void Show(SplashOrientation orientation)
        {
            SdkLog.D("Splash " + m_AdUnitId + " shown, " + orientation + " (editor ad: nothing is paid)");
            ValviVexTrackerClient.Track(nameof(IValviVexTrackerClient.OnAdShown), m_AdUnitId, ValviVexTrackerClient.AD_TYPE_SPLASH);
        }
    }
}

// Stand-in for the ValviVex ad SDK's SplashAd (ValviVex.Api): a splash ad over the platform client
// ClientFactory builds. Splash clients raise no events.
using ValviVex.Common;
using ValviVex.Platforms;

namespace ValviVex.Api
{
    public class SplashAd
    {
        private readonly ISplashClient m_Client;

        public SplashAd(string adUnitId)
        {
            m_Client = ClientFactory.BuildSplashClient(adUnitId);
        }

        public void Show(SplashOrientation orientation)
        {
            m_Client.Show(orientation);
        }
    }
}

namespace Ixberex
{
    using ValviVex.Api;

    /// <summary>
    /// A ValviVex splash ad. The SDK's splash raises no events: it is ready once made, and a show
    /// counts as opened and closed at once.
    /// </summary>
    public class ValviVexSplashAdHandler : AdFullScreenHandler
    {
        private SplashAd m_SplashAd;

        protected override bool DoPreLoadAd()
        {
            if (m_SplashAd != null)
            {
                return false;
            }
            m_SplashAd = new SplashAd(ValviVexConfigUtil.GetAdUnitId(m_Config.unitID));
            HandleOnAdLoaded();
            return true;
        }

        protected override bool DoShowAd()
        {
            m_SplashAd.Show(SplashOrientation.Portrait);
            HandleOnAdOpened();
            HandleOnAdClosed();
            return true;
        }

        public override string ToString()
        {
            return "#ValviVexSplash:" + m_Config.id;
        }
    }
}

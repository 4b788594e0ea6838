namespace Ixberex
{
    /// <summary>
    /// A banner: shown where its placement says (m_AdInterface); the show result is reported when
    /// it opens, as a banner stays up.
    /// </summary>
    public class AdBannerHandler : AdHandler
    {
        protected bool m_IsShowing;
        protected AdInterface m_AdInterface;

        public override void InitHandler(AdConfig config, AdInterface adInterface)
        {
            base.InitHandler(config, adInterface);
            m_AdInterface = adInterface;
        }

        protected virtual bool DoRefreshAd()
        {
            return false;
        }

        protected virtual void DoHideAd()
        {
        }

        protected override void HandleOnAdOpened()
        {
            base.HandleOnAdOpened();
            ReportShowResult();
        }
    }
}

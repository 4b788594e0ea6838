using ValviVex.Common;

namespace ValviVex.Platforms.iOS
{
    public class ValviVexClient : IValviVexClient
    {
        private static ValviVexClient sInstance = new ValviVexClient();

        private ValviVexClient()
        {
        }

        public static ValviVexClient Instance
        {
            get { return sInstance; }
        }

        public void Init(string appId)
        {
            Externs.WeMobInit(appId);
        }

        public void SetGdprConsent(bool consent)
        {
            Externs.WeMobSetGdprConsent(consent);
        }

        public void SetiOSAppPauseOnBackground(bool pause)
        {
            Externs.WeMobSetiOSAppPauseOnBackground(pause);
        }

        public void SetLogEnable(bool enable)
        {
            Externs.WeMobSetLogEnable(enable);
        }
    }
}

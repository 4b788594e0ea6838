/*
 * Forwards SDK-wide settings straight to native functions: app id initialisation, GDPR consent,
 * pausing on background and logging.
 */
using ValviVex.Common;

namespace ValviVex.Platforms.iOS
{
    public class ValviVexClient : IValviVexClient
    {
        /// <summary>
        /// The constructor is private, so this static initializer creates the only instance, and
        /// Instance always returns it.
        /// </summary>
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
            Externs.WellaTiaInit(appId);
        }

        public void SetGdprConsent(bool consent)
        {
            Externs.WellaTiaSetGdprConsent(consent);
        }

        public void SetiOSAppPauseOnBackground(bool pause)
        {
            Externs.WellaTiaSetiOSAppPauseOnBackground(pause);
        }

        public void SetLogEnable(bool enable)
        {
            Externs.WellaTiaSetLogEnable(enable);
        }
    }
}

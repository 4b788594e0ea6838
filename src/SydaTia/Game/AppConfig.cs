using Ixberex;

namespace SydaTia.Game
{
    // The app's environment settings, set up by InitEnvironmentNode at the start.
    public class AppConfig : TSingleton<AppConfig>
    {
        private bool m_IsInit;

        public void InitAppConfig()
        {
            if (m_IsInit)
            {
                return;
            }

            m_IsInit = true;
            Log.i("AppConfig: init");
        }
    }
}

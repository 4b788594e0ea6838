// Stand-in for the ValviVex ad SDK's entry class ValviVex.Api.ValviVex: starts the SDK through the
// platform client ClientFactory picks. Its name equals the root namespace, so code inside
// namespace ValviVex.Api (and files that import it) reach the root namespace as global::ValviVex.
using ValviVex.Common;
using ValviVex.Platforms;

namespace ValviVex.Api
{
    public static class ValviVex
    {
        private static IValviVexClient s_Client;

        private static IValviVexClient client
        {
            get
            {
                if (s_Client == null)
                {
                    s_Client = ClientFactory.ValviVexClientInstance();
                }
                return s_Client;
            }
        }

        public static void Init(string appId)
        {
            client.Init(appId);
        }

        public static void SetGdprConsent(bool consent)
        {
            client.SetGdprConsent(consent);
        }
    }
}

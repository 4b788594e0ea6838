// Stand-in for the ValviVex ad SDK's ValviVexConfigUtil (ValviVex.Api): the app id and ad unit ids
// from the SDK's config, read through the platform client.
using ValviVex.Common;
using ValviVex.Platforms;

namespace ValviVex.Api
{
    public static class ValviVexConfigUtil
    {
        private static IValviVexConfigUtilClient s_Client;

        private static IValviVexConfigUtilClient client
        {
            get
            {
                if (s_Client == null)
                {
                    s_Client = ClientFactory.ValviVexConfigUtilClient();
                }
                return s_Client;
            }
        }

        public static string GetAppId()
        {
            return client.GetAppId();
        }

        public static string GetAdUnitId(string unitId)
        {
            return client.GetAdUnitId(unitId);
        }
    }
}

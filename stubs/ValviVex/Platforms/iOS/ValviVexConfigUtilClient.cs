// Stand-in for the ValviVex ad SDK's iOS ValviVexConfigUtilClient (ValviVex.Platforms.iOS), named by
// ClientFactory for iOS builds (Externs declares no config function). Plainest form: no app id, and
// an ad unit key is its own ad unit id.
using ValviVex.Common;

namespace ValviVex.Platforms.iOS
{
    public class ValviVexConfigUtilClient : IValviVexConfigUtilClient
    {
        public string GetAppId()
        {
            return string.Empty;
        }

        public string GetAdUnitId(string unitId)
        {
            return unitId;
        }
    }
}

// Stand-in for the ValviVex ad SDK's Android ValviVexConfigUtilClient (ValviVex.Platforms.Android),
// named by ClientFactory for Android builds. Plainest form: no app id, and an ad unit key is its own
// ad unit id.
using ValviVex.Common;

namespace ValviVex.Platforms.Android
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

// Stand-in for the ValviVex ad SDK's editor config client UnityEditor.Platforms.ValviVexConfigUtilClient:
// there is no SDK config file here, so the app id is a fixed editor id and an ad unit key is its
// own ad unit id.
using ValviVex.Common;

namespace UnityEditor.Platforms
{
    public class ValviVexConfigUtilClient : IValviVexConfigUtilClient
    {
        public const string EDITOR_APP_ID = "editor";

        public string GetAppId()
        {
            return EDITOR_APP_ID;
        }

        public string GetAdUnitId(string unitId)
        {
            return unitId;
        }
    }
}

// Stand-in for the ValviVex ad SDK's editor client UnityEditor.Platforms.ValviVexClient (picked by
// ClientFactory under UNITY_EDITOR): no ad network here, every call only logs.
using ValviVex.Common;
using ValviVex.Common.Utils;

namespace UnityEditor.Platforms
{
    public class ValviVexClient : IValviVexClient
    {
        public void Init(string appId)
        {
            SdkLog.D("Init, app id " + appId);
        }

        public void SetGdprConsent(bool consent)
        {
            SdkLog.D("SetGdprConsent " + consent);
        }

        public void SetiOSAppPauseOnBackground(bool pause)
        {
            SdkLog.D("SetiOSAppPauseOnBackground " + pause);
        }

        public void SetLogEnable(bool enable)
        {
            SdkLog.D("SetLogEnable " + enable);
        }
    }
}

// Stand-in for the ValviVex ad SDK's ValviVex.Common.Utils namespace (imported by the iOS clients):
// the SDK's own log line, used by the editor clients.
using UnityEngine;

namespace ValviVex.Common.Utils
{
    public static class SdkLog
    {
        public static void D(string msg)
        {
            Debug.Log("[ValviVex] " + msg);
        }
    }
}

// Stand-in for the ValviVex ad SDK's editor native ad UnityEditor.Platforms.NativeAdClient:
// ClientFactory can build one, nothing in the project uses it.
using ValviVex.Common;

namespace UnityEditor.Platforms
{
    public class NativeAdClient : INativeAdClient
    {
        public NativeAdClient(string adUnitId)
        {
        }
    }
}

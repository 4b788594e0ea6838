// Stand-in for the ValviVex ad SDK's iOS NativeAdClient (ValviVex.Platforms.iOS), named by
// ClientFactory for iOS builds. Plainest form: nothing in the project uses a native ad.
using ValviVex.Common;

namespace ValviVex.Platforms.iOS
{
    public class NativeAdClient : INativeAdClient
    {
        public NativeAdClient(string adUnitId)
        {
        }
    }
}

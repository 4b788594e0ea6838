// Stand-in for the ValviVex ad SDK's Android NativeAdClient (ValviVex.Platforms.Android), named by
// ClientFactory for Android builds. Plainest form: nothing in the project uses a native ad.
using ValviVex.Common;

namespace ValviVex.Platforms.Android
{
    public class NativeAdClient : INativeAdClient
    {
        public NativeAdClient(string adUnitId)
        {
        }
    }
}

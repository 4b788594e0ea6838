// Stand-in for the ValviVex ad SDK's INativeAdClient (ValviVex.Common): ClientFactory builds one,
// but nothing in the project uses a native ad, so it has no members.
namespace ValviVex.Common
{
    public interface INativeAdClient
    {
    }
}

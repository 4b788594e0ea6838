// Stand-in for the ValviVex ad SDK's IValviVexConfigUtilClient (ValviVex.Common): reads the app id
// and maps an ad unit key to the platform's ad unit id.
namespace ValviVex.Common
{
    public interface IValviVexConfigUtilClient
    {
        string GetAppId();

        string GetAdUnitId(string unitId);
    }
}

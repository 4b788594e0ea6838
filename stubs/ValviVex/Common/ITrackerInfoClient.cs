// Stand-in for the ValviVex ad SDK's ITrackerInfoClient (ValviVex.Common): what a tracker event
// reports about the ad.
namespace ValviVex.Common
{
    public interface ITrackerInfoClient
    {
        float GeteCPM();

        int GetNetworkId();

        string GetLineitemAdUnitId();

        string GetAdUnitId();

        int GetAdType();
    }
}

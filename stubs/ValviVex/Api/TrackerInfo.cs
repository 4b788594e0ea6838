// Stand-in for the ValviVex ad SDK's TrackerInfo (ValviVex.Api): what a tracker event reports,
// read from the platform's tracker info client.
using ValviVex.Common;

namespace ValviVex.Api
{
    public class TrackerInfo
    {
        private readonly ITrackerInfoClient m_Client;

        public TrackerInfo(ITrackerInfoClient client)
        {
            m_Client = client;
        }

        public float GeteCPM()
        {
            return m_Client.GeteCPM();
        }

        public int GetNetworkId()
        {
            return m_Client.GetNetworkId();
        }

        public string GetLineitemAdUnitId()
        {
            return m_Client.GetLineitemAdUnitId();
        }

        public string GetAdUnitId()
        {
            return m_Client.GetAdUnitId();
        }

        public int GetAdType()
        {
            return m_Client.GetAdType();
        }
    }
}

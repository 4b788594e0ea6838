// Stand-in for the ValviVex ad SDK's tracker info in the editor (UnityEditor.Platforms): the ad unit
// and ad type of an editor ad; nothing is paid, so eCPM and the network id are 0.
using ValviVex.Common;

namespace UnityEditor.Platforms
{
    public class TrackerInfoClient : ITrackerInfoClient
    {
        private readonly string m_AdUnitId;
        private readonly int m_AdType;

        public TrackerInfoClient(string adUnitId, int adType)
        {
            m_AdUnitId = adUnitId;
            m_AdType = adType;
        }

        public float GeteCPM()
        {
            return 0f;
        }

        public int GetNetworkId()
        {
            return 0;
        }

        public string GetLineitemAdUnitId()
        {
            return m_AdUnitId;
        }

        public string GetAdUnitId()
        {
            return m_AdUnitId;
        }

        public int GetAdType()
        {
            return m_AdType;
        }
    }
}

/*
 * Holds the five values a native tracker callback reports for each ad event and returns them
 * unchanged through the tracker info client interface: eCPM, network id, line-item ad unit id, ad
 * unit id and ad type.
 */
using ValviVex.Common;

namespace ValviVex.Platforms.iOS
{
    public class TrackerInfoClient : ITrackerInfoClient
    {
        private readonly float meCPM;

        private readonly int mNetworkId;

        private readonly string mLineItemAdUnitId;

        private readonly string mAdUnitId;

        private readonly int mAdType;

        /// <summary>
        /// Values are stored as passed, with no checks on null strings or numeric ranges.
        /// </summary>
        public TrackerInfoClient(float eCPM, int networkId, string lineItemAdUnitId, string adUnitId, int adType)
        {
            meCPM = eCPM;
            mNetworkId = networkId;
            mLineItemAdUnitId = lineItemAdUnitId;
            mAdUnitId = adUnitId;
            mAdType = adType;
        }

        public float GeteCPM()
        {
            return meCPM;
        }

        public int GetNetworkId()
        {
            return mNetworkId;
        }

        public string GetLineitemAdUnitId()
        {
            return mLineItemAdUnitId;
        }

        public string GetAdUnitId()
        {
            return mAdUnitId;
        }

        public int GetAdType()
        {
            return mAdType;
        }
    }
}

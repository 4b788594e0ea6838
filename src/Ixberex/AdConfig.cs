using System;

namespace Ixberex
{
    /// <summary>
    /// One ad unit: id names it in logs, unitID is the key the SDK maps to its ad unit id.
    /// </summary>
    [Serializable]
    public class AdConfig
    {
        public string id;
        public string unitID;

        public AdConfig()
        {
        }

        public AdConfig(string id, string unitID)
        {
            this.id = id;
            this.unitID = unitID;
        }
    }
}

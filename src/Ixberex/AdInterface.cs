using System;
using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// One ad placement the game shows by id (e.g. "MainReward"): its format, where a banner goes,
    /// and its ad units in the order they are tried.
    /// </summary>
    [Serializable]
    public class AdInterface
    {
        public string id;
        public AdType adType;
        public AdPosition adPosition = AdPosition.Bottom;
        public Vector2Int adCustomGrid;
        public List<AdConfig> adConfigs = new List<AdConfig>();

        public AdInterface()
        {
        }

        public AdInterface(string id, AdType adType, params AdConfig[] adConfigs)
        {
            this.id = id;
            this.adType = adType;
            this.adConfigs.AddRange(adConfigs);
        }
    }
}

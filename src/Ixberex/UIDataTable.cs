using System;
using System.Collections.Generic;

namespace Ixberex
{
    /// <summary>
    /// Registry of the panels UIMgr can open, keyed by the id's int value (UIID, EngineUI and
    /// SDKUI share it). Registering an id again replaces the earlier entry.
    /// </summary>
    public static class UIDataTable
    {
        private static Dictionary<int, PanelData> m_PanelDataMap = new Dictionary<int, PanelData>();
        private static bool m_IsABMode;

        /// <summary>
        /// Mode given to the entries added from now on.
        /// </summary>
        public static void SetABMode(bool useAssetBundle)
        {
            m_IsABMode = useAssetBundle;
        }

        /// <summary>
        /// Registers a panel. panelType may be null (the prefab carries its panel class); path is
        /// relative to PanelData.PREFIX_PATH; cacheMode 0 destroys the panel on close.
        /// </summary>
        public static void AddPanelData<T>(T uiID, Type panelType, string path, bool isSingleton, int cacheMode) where T : IConvertible
        {
            int id = uiID.ToInt32(null);
            m_PanelDataMap[id] = new PanelData(id, panelType, path, isSingleton, cacheMode, m_IsABMode);
        }

        public static PanelData Get(int uiID)
        {
            PanelData data;
            m_PanelDataMap.TryGetValue(uiID, out data);
            return data;
        }
    }
}

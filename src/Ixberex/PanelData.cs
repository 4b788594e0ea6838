using System;

namespace Ixberex
{
    /// <summary>
    /// One registered panel: its id, its prefab path (relative to PREFIX_PATH) and the settings it
    /// was registered with.
    /// </summary>
    public class PanelData
    {
        /// <summary>
        /// Format string of the prefab paths: {0} is the registered path. A leading "Resources/"
        /// names the Resources folder and is dropped when loading.
        /// </summary>
        public static string PREFIX_PATH = "{0}";

        private const string RESOURCES_FOLDER = "Resources/";

        private int m_UIID;
        private Type m_PanelType;
        private string m_Path;
        private bool m_IsSingleton;
        private int m_CacheMode;
        private bool m_IsABMode;

        public PanelData(int uiID, Type panelType, string path, bool isSingleton, int cacheMode, bool isABMode)
        {
            m_UIID = uiID;
            m_PanelType = panelType;
            m_Path = path;
            m_IsSingleton = isSingleton;
            m_CacheMode = cacheMode;
            m_IsABMode = isABMode;
        }

        public int uiID
        {
            get { return m_UIID; }
        }

        /// <summary>
        /// The panel class to add when the prefab carries no AbstractPanel; null when the prefab
        /// brings its own.
        /// </summary>
        public Type panelType
        {
            get { return m_PanelType; }
        }

        public string path
        {
            get { return m_Path; }
        }

        public bool isSingleton
        {
            get { return m_IsSingleton; }
        }

        /// <summary>
        /// 0: the panel is destroyed when it closes (a one-off screen); otherwise it is hidden and
        /// kept for the next open.
        /// </summary>
        public int cacheMode
        {
            get { return m_CacheMode; }
        }

        public bool keepOnClose
        {
            get { return m_CacheMode != 0; }
        }

        /// <summary>
        /// Registered while UIDataTable was in asset bundle mode. There are no bundles here, so
        /// both modes load from Resources.
        /// </summary>
        public bool isABMode
        {
            get { return m_IsABMode; }
        }

        /// <summary>
        /// The load path: PREFIX_PATH filled with the registered path, without a leading
        /// "Resources/".
        /// </summary>
        public string fullPath
        {
            get
            {
                string full = string.Format(PREFIX_PATH, m_Path);
                if (full.StartsWith(RESOURCES_FOLDER, StringComparison.Ordinal))
                {
                    full = full.Substring(RESOURCES_FOLDER.Length);
                }
                return full;
            }
        }
    }
}

// Written in the same form as the generated TD* table files, with the members the code calls.
using System.Collections.Generic;

namespace Ixberex
{
    public static class TDLanguageTable
    {
        static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "language");
        static Dictionary<string, string> m_DataCache = new Dictionary<string, string>();

        public static TDTableMetaData metaData
        {
            get
            {
                return m_MetaData;
            }
        }

        /// <summary>
        /// The text of the key; a key the table lacks gives the key itself, so the screen shows what is
        /// missing (null gives an empty text).
        /// </summary>
        public static string Get(string key)
        {
            if (key == null)
            {
                return string.Empty;
            }
            string value;
            if (m_DataCache.TryGetValue(key, out value))
            {
                return value;
            }
            Log.w(string.Format("Can't find key {0} in {1}", key, "TDLanguage"));
            return key;
        }

        public static void Parse(byte[] fileData)
        {
            TDConstTable.ParseKeyValues(fileData, m_DataCache, "TDLanguage");
        }
    }
}

// Written in the same form as the generated TD* table files.
using System.Collections.Generic;

namespace Ixberex
{
    public static class TDLanguageTable
    {
        private static void CompleteRowAdd(TDLanguage tdData)
        {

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
            TDLanguage data;
            if (m_DataCache.TryGetValue(key, out data))
            {
                return data.value;
            }
            Log.w(string.Format("Can't find key {0} in {1}", key, "TDLanguage"));
            return key;
        }

        static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "language");
        public static TDTableMetaData metaData
        {
            get
            {
                return m_MetaData;
            }
        }

        public static void Parse(byte[] fileData)
        {
            m_DataCache.Clear();
            m_DataList.Clear();

            DataStreamReader dataR = new DataStreamReader(fileData);
            int iRowIdx = dataR.GetRowCount();
            int[] iFiledIndex = dataR.GetFieldIndex(TDLanguage.GetFieldHeadIndex());
            for (int i = 0; i < iRowIdx; ++i)
            {
                TDLanguage memberInstance = new TDLanguage();
                memberInstance.ReadRow(dataR, iFiledIndex);
                OnAddRow(memberInstance);
                memberInstance.Reset();
                CompleteRowAdd(memberInstance);
            }
            Log.i(string.Format("Parse Success {0}{1}", "TDLanguage", ""));
        }

        private static void OnAddRow(TDLanguage memberInstance)
        {
            string key = memberInstance.key;

            if (string.IsNullOrEmpty(key) || m_DataCache.ContainsKey(key))
            {
                Log.e(string.Format("Invaild,  {0}Table Key empty or already exists {1}", "TDLanguage", key));
                return;
            }

            m_DataCache.Add(key, memberInstance);
            m_DataList.Add(memberInstance);
        }
        public static void Reload(byte[] fileData)
        {
            Parse(fileData);
        }
        public static int count
        {
            get { return m_DataCache.Count; }
        }
        static Dictionary<string, TDLanguage> m_DataCache = new Dictionary<string, TDLanguage>();
        static List<TDLanguage> m_DataList = new List<TDLanguage>();

        public static List<TDLanguage> dataList
        {
            get { return m_DataList; }
        }

        public static TDLanguage GetData(string key)
        {
            if (key != null && m_DataCache.ContainsKey(key)) return m_DataCache[key];
            Log.w(string.Format("Can't find key {0} in {1}", key, "TDLanguage"));
            return null;
        }

    }
}

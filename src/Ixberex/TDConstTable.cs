// Written in the same form as the generated TD* table files.
using System.Collections.Generic;

namespace Ixberex
{
    public static class TDConstTable
    {
        private static void CompleteRowAdd(TDConst tdData)
        {

        }

        /// <summary>
        /// The value of the const row named like key, or defaultValue when the table has no such row.
        /// </summary>
        public static string QueryString(ConstType key, string defaultValue)
        {
            TDConst data;
            if (m_DataCache.TryGetValue(key.ToString(), out data))
            {
                return data.value;
            }
            return defaultValue;
        }

        static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "const");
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
            int[] iFiledIndex = dataR.GetFieldIndex(TDConst.GetFieldHeadIndex());
            for (int i = 0; i < iRowIdx; ++i)
            {
                TDConst memberInstance = new TDConst();
                memberInstance.ReadRow(dataR, iFiledIndex);
                OnAddRow(memberInstance);
                memberInstance.Reset();
                CompleteRowAdd(memberInstance);
            }
            Log.i(string.Format("Parse Success {0}{1}", "TDConst", ""));
        }

        private static void OnAddRow(TDConst memberInstance)
        {
            string key = memberInstance.key;

            if (string.IsNullOrEmpty(key) || m_DataCache.ContainsKey(key))
            {
                Log.e(string.Format("Invaild,  {0}Table Key empty or already exists {1}", "TDConst", key));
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
        static Dictionary<string, TDConst> m_DataCache = new Dictionary<string, TDConst>();
        static List<TDConst> m_DataList = new List<TDConst>();

        public static List<TDConst> dataList
        {
            get { return m_DataList; }
        }

        public static TDConst GetData(string key)
        {
            if (key != null && m_DataCache.ContainsKey(key)) return m_DataCache[key];
            Log.w(string.Format("Can't find key {0} in {1}", key, "TDConst"));
            return null;
        }

    }
}

// Written in the same form as the generated TD* table files, with the members the code calls.
using System.Collections.Generic;

namespace Ixberex
{
    public static class TDConstTable
    {
        static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "const");
        static Dictionary<string, string> m_DataCache = new Dictionary<string, string>();

        public static TDTableMetaData metaData
        {
            get
            {
                return m_MetaData;
            }
        }

        /// <summary>
        /// The value of the const row named like key, or defaultValue when the table has no such row.
        /// </summary>
        public static string QueryString(ConstType key, string defaultValue)
        {
            string value;
            if (m_DataCache.TryGetValue(key.ToString(), out value))
            {
                return value;
            }
            return defaultValue;
        }

        public static void Parse(byte[] fileData)
        {
            ParseKeyValues(fileData, m_DataCache, "TDConst");
        }

        /// <summary>
        /// Reads a table of Key/Value rows (TDConst) into values; the language table has the same form.
        /// </summary>
        public static void ParseKeyValues(byte[] fileData, Dictionary<string, string> values, string tableName)
        {
            values.Clear();

            DataStreamReader dataR = new DataStreamReader(fileData);
            int iRowIdx = dataR.GetRowCount();
            int[] iFiledIndex = dataR.GetFieldIndex(TDConst.GetFieldHeadIndex());
            for (int i = 0; i < iRowIdx; ++i)
            {
                TDConst memberInstance = new TDConst();
                memberInstance.ReadRow(dataR, iFiledIndex);
                string key = memberInstance.key;
                if (string.IsNullOrEmpty(key) || values.ContainsKey(key))
                {
                    Log.e(string.Format("Invaild,  {0}Table Key empty or already exists {1}", tableName, key));
                    continue;
                }
                values.Add(key, memberInstance.value);
            }
            Log.i(string.Format("Parse Success {0}{1}", tableName, ""));
        }
    }
}

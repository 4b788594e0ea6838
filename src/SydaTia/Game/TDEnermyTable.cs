// Auto generate by tools
// You should not modify this file
using System.Collections.Generic;

namespace SydaTia.Game
{
    /// <summary>
    /// Static store of TDEnermy rows keyed by id, loaded under the table name "enermy".
    /// </summary>
    public static class TDEnermyTable
    {
        #region TD Start

        static void CompleteRowAdd(TDEnermy tdData)
        {
        }
        #endregion

        #region TD_Manager
        private static Ixberex.TDTableMetaData m_MetaData = new Ixberex.TDTableMetaData(Parse, "enermy");

        public static Ixberex.TDTableMetaData metaData { get { return m_MetaData; } }

        //Key:id 			Value:defaultValue
        private static Dictionary<int, TDEnermy> m_DataCache = new Dictionary<int, TDEnermy>();
        /// <summary>
        /// A list in file order that shares its row objects with m_DataCache.
        /// </summary>
        private static List<TDEnermy> m_DataList = new List<TDEnermy>();

        /// <summary>
        /// Replaces the stored rows with those in fileData. Each row is keyed right after ReadRow
        /// and before Reset, because its id is already read by then.
        /// </summary>
        public static void Parse(byte[] fileData)
        {
            m_DataCache.Clear();
            m_DataList.Clear();

            Ixberex.DataStreamReader dataR = new Ixberex.DataStreamReader(fileData);
            int rowCount = dataR.GetRowCount();
            int[] fieldIndex = dataR.GetFieldIndex(TDEnermy.GetFieldHeadIndex());
            for (int i = 0; i < rowCount; i++)
            {
                TDEnermy memberInstance = new TDEnermy();
                memberInstance.ReadRow(dataR, fieldIndex);
                OnAddRow(memberInstance);
                memberInstance.Reset();
                CompleteRowAdd(memberInstance);
            }

            Ixberex.Log.i(string.Format("Parse Success {0}", "TDEnermy"));
        }

        static void OnAddRow(TDEnermy memberInstance)
        {
            // When ids repeat, the first row is kept. The repeat is logged with Log.e and
            // discarded.
            int id = memberInstance.id;
            if (m_DataCache.ContainsKey(id))
            {
                Ixberex.Log.e(string.Format("Invaild,  TDEnermyTable Id already exists {0}", id));
            }
            else
            {
                m_DataCache.Add(id, memberInstance);
                m_DataList.Add(memberInstance);
            }
        }

        /// <summary>
        /// Same as Parse. Existing TDEnermy objects are dropped from the stores, but callers that
        /// kept references still hold the old values.
        /// </summary>
        public static void Reload(byte[] fileData)
        {
            Parse(fileData);
        }

        public static int count
        {
            get
            {
                return m_DataCache.Count;
            }
        }

        public static List<TDEnermy> dataList
        {
            get
            {
                return m_DataList;
            }
        }
        /// <summary>
        /// Logs a warning and returns null for an unknown id.
        /// </summary>
        public static TDEnermy GetData(int key)
        {
            if (m_DataCache.ContainsKey(key))
            {
                return m_DataCache[key];
            }
            else
            {
                Ixberex.Log.w(string.Format("Can't find key {0} in {1}", key, "TDEnermy"));
            }

            return null;
        }
        #endregion
    }
}

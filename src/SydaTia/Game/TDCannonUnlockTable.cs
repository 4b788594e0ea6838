// Auto generate by tools
// You should not modify this file
using System.Collections.Generic;

namespace SydaTia.Game
{
    /// <summary>
    /// Static store of TDCannonUnlock rows, looked up by level_high through GetData or walked in
    /// file order through dataList.
    /// </summary>
    public static class TDCannonUnlockTable
    {
        #region TD Start

        static void CompleteRowAdd(TDCannonUnlock tdData)
        {
        }
        #endregion

        #region TD_Manager

        /// <summary>
        /// Table name "CannonUnlock", paired with this class's Parse.
        /// </summary>
        private static Ixberex.TDTableMetaData m_MetaData = new Ixberex.TDTableMetaData(Parse, "CannonUnlock");

        public static Ixberex.TDTableMetaData metaData { get { return m_MetaData; } }

        //Key:level_high 			Value:defaultValue
        private static Dictionary<int, TDCannonUnlock> m_DataCache = new Dictionary<int, TDCannonUnlock>();
        private static List<TDCannonUnlock> m_DataList = new List<TDCannonUnlock>();

        /// <summary>
        /// Clears both stores first, so a file with zero rows leaves the table empty. Each row is
        /// read, keyed, and then passed to Reset and CompleteRowAdd, both of which do nothing for
        /// this type.
        /// </summary>
        public static void Parse(byte[] fileData)
        {
            m_DataCache.Clear();
            m_DataList.Clear();

            Ixberex.DataStreamReader dataR = new Ixberex.DataStreamReader(fileData);
            int rowCount = dataR.GetRowCount();
            int[] fieldIndex = dataR.GetFieldIndex(TDCannonUnlock.GetFieldHeadIndex());
            for (int i = 0; i < rowCount; i++)
            {
                TDCannonUnlock memberInstance = new TDCannonUnlock();
                memberInstance.ReadRow(dataR, fieldIndex);
                OnAddRow(memberInstance);
                memberInstance.Reset();
                CompleteRowAdd(memberInstance);
            }

            Ixberex.Log.i(string.Format("Parse Success {0}", "TDCannonUnlock"));
        }

        static void OnAddRow(TDCannonUnlock memberInstance)
        {
            // Rows that share a level_high keep only the first. The rest are logged with Log.e and
            // dropped.
            int id = memberInstance.level_high;
            if (m_DataCache.ContainsKey(id))
            {
                Ixberex.Log.e(string.Format("Invaild,  TDCannonUnlockTable Id already exists {0}", id));
            }
            else
            {
                m_DataCache.Add(id, memberInstance);
                m_DataList.Add(memberInstance);
            }
        }

        public static void Reload(byte[] fileData)
        {
            Parse(fileData);
        }

        /// <summary>
        /// Counts keyed rows. This equals dataList.Count because OnAddRow fills both stores
        /// together or not at all.
        /// </summary>
        public static int count
        {
            get
            {
                return m_DataCache.Count;
            }
        }

        public static List<TDCannonUnlock> dataList
        {
            get
            {
                return m_DataList;
            }
        }
        /// <summary>
        /// A missing key logs a warning and yields null, so callers must check the result before
        /// using it.
        /// </summary>
        public static TDCannonUnlock GetData(int key)
        {
            if (m_DataCache.ContainsKey(key))
            {
                return m_DataCache[key];
            }
            else
            {
                Ixberex.Log.w(string.Format("Can't find key {0} in {1}", key, "TDCannonUnlock"));
            }

            return null;
        }

        #endregion
    }
}

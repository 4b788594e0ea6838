// Auto generate by tools
// You should not modify this file
using System.Collections.Generic;

namespace SydaTia.Game
{
    /// <summary>
    /// Static store of TDFreeLevelUp rows, keyed by minus_level and loaded under "freeLevelUp".
    /// </summary>
    public static class TDFreeLevelUpTable
    {
        #region TD Start

        static void CompleteRowAdd(TDFreeLevelUp tdData)
        {
        }
        #endregion

        #region TD_Manager

        private static Ixberex.TDTableMetaData m_MetaData = new Ixberex.TDTableMetaData(Parse, "freeLevelUp");

        public static Ixberex.TDTableMetaData metaData { get { return m_MetaData; } }

        //Key:minus_level 			Value:defaultValue
        private static Dictionary<int, TDFreeLevelUp> m_DataCache = new Dictionary<int, TDFreeLevelUp>();
        /// <summary>
        /// Holds rows in file order. Only rows whose minus_level was new at the time are added.
        /// </summary>
        private static List<TDFreeLevelUp> m_DataList = new List<TDFreeLevelUp>();

        /// <summary>
        /// Clears the stores and reads the header mapping once, then builds, stores and finishes
        /// each row in turn. The final info log is written even when no rows were read.
        /// </summary>
        public static void Parse(byte[] fileData)
        {
            m_DataCache.Clear();
            m_DataList.Clear();

            Ixberex.DataStreamReader dataR = new Ixberex.DataStreamReader(fileData);
            int rowCount = dataR.GetRowCount();
            int[] fieldIndex = dataR.GetFieldIndex(TDFreeLevelUp.GetFieldHeadIndex());
            for (int i = 0; i < rowCount; i++)
            {
                TDFreeLevelUp memberInstance = new TDFreeLevelUp();
                memberInstance.ReadRow(dataR, fieldIndex);
                OnAddRow(memberInstance);
                memberInstance.Reset();
                CompleteRowAdd(memberInstance);
            }

            Ixberex.Log.i(string.Format("Parse Success {0}", "TDFreeLevelUp"));
        }

        static void OnAddRow(TDFreeLevelUp memberInstance)
        {
            // Keying on minus_level means two rows with the same minus_level keep only the first,
            // even if their added_level or rate differ.
            int id = memberInstance.minus_level;
            if (m_DataCache.ContainsKey(id))
            {
                Ixberex.Log.e(string.Format("Invaild,  TDFreeLevelUpTable Id already exists {0}", id));
            }
            else
            {
                m_DataCache.Add(id, memberInstance);
                m_DataList.Add(memberInstance);
            }
        }

        public static void Reload(byte[] fileData)
        {
            // There is no incremental merge: the whole table is rebuilt from fileData.
            Parse(fileData);
        }

        public static int count
        {
            get
            {
                return m_DataCache.Count;
            }
        }

        public static List<TDFreeLevelUp> dataList
        {
            get
            {
                return m_DataList;
            }
        }        
        /// <summary>
        /// Returns null with a warning for a minus_level that has no row.
        /// </summary>
        public static TDFreeLevelUp GetData(int key)
        { 
            if (m_DataCache.ContainsKey(key))
            {
                return m_DataCache[key];
            }
            else
            {
                Ixberex.Log.w(string.Format("Can't find key {0} in {1}", key, "TDFreeLevelUp"));
            }

            return null;
        }
        #endregion
    }
}

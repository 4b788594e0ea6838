/*
 * Static store of parsed wheel rows: a dictionary keyed by id for GetData and a list in file order
 * for dataList. Ixberex types are written out in full because only System.Collections.Generic is
 * imported. Parse is used by Reload and by the "wheel" metadata delegate. It clears both
 * collections, then reads, adds, resets and completes each row.
 */
using System.Collections.Generic;

namespace SydaTia.Game
{
    public static class TDWheelTable
    {
        private static void CompleteRowAdd(TDWheel tdData)
        {

        }

        static Ixberex.TDTableMetaData m_MetaData = new Ixberex.TDTableMetaData(Parse, "wheel");
        public static Ixberex.TDTableMetaData metaData
        {
            get
            {
                return m_MetaData;
            }
        }

        public static void Parse(byte[] fileData)
        {
            // Clearing makes Reload a replacement rather than an append; dataList returns this
            // same list object, so its holders see the reloaded rows.
            m_DataCache.Clear();
            m_DataList.Clear();

            Ixberex.DataStreamReader dataR = new Ixberex.DataStreamReader(fileData);
            int iRowIdx = dataR.GetRowCount();
            int[] iFiledIndex = dataR.GetFieldIndex(TDWheel.GetFieldHeadIndex());
            for (int i = 0; i < iRowIdx; ++i)
            {
                TDWheel memberInstance = new TDWheel();
                memberInstance.ReadRow(dataR, iFiledIndex);
                OnAddRow(memberInstance);
                memberInstance.Reset();
                CompleteRowAdd(memberInstance);
            }
            Ixberex.Log.i(string.Format("Parse Success {0}{1}", "TDWheel", ""));
        }

        /// <summary>
        /// The first row with an id is kept; a later duplicate is logged and dropped from both
        /// collections, so ids 1, 2, 2 give count 2. A row with no Id column is keyed 0.
        /// </summary>
        private static void OnAddRow(TDWheel memberInstance)
        {
            int key = memberInstance.id;

            if (m_DataCache.ContainsKey(key))
            {
                Ixberex.Log.e(string.Format("Invaild,  {0}Table Id already exists {1}", "TDWheel", key));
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
        static Dictionary<int, TDWheel> m_DataCache = new Dictionary<int, TDWheel>();
        static List<TDWheel> m_DataList = new List<TDWheel>();

        public static List<TDWheel> dataList
        {
            get { return m_DataList; }
        }

        /// <summary>
        /// Returns null, after a logged warning, when the id is not loaded.
        /// </summary>
        public static TDWheel GetData(int key)
        {
            if (m_DataCache.ContainsKey(key)) return m_DataCache[key];
            Ixberex.Log.w(string.Format("Can't find key {0} in {1}", key, "TDWheel"));
            return null;
        }

    }
}

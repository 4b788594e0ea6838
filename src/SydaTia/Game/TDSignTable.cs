/*
 * Holds the parsed rows of the "sign" table as TDSign objects, both in file order and by id. Parse
 * clears both collections before reading, so Reload replaces everything that was loaded before.
 */
using UnityEngine;
using System.Collections;using SydaTia.Game;
using System.Collections.Generic;
using Ixberex;
namespace SydaTia.Game
{
    public static class TDSignTable
    {
        private static void CompleteRowAdd(TDSign tdData)
        {

        }

        /// <summary>
        /// Pairs Parse with the table name "sign" so the table loader can feed this class the file
        /// bytes.
        /// </summary>
        static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "sign");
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
            int[] iFiledIndex = dataR.GetFieldIndex(TDSign.GetFieldHeadIndex());
            for (int i = 0; i < iRowIdx; ++i)
            {
                TDSign memberInstance = new TDSign();
                memberInstance.ReadRow(dataR, iFiledIndex);
                // Adds the row before Reset and the CompleteRowAdd hook. Both are empty in
                // TDSignTable's code.
                OnAddRow(memberInstance);
                memberInstance.Reset();
                CompleteRowAdd(memberInstance);
            }
            Log.i(string.Format("Parse Success {0}{1}", "TDSign", ""));
        }

        private static void OnAddRow(TDSign memberInstance)
        {
            int key = memberInstance.id;

            // On a duplicate id the first row is kept and the later one is logged and dropped, so
            // count may be less than the number of rows in the file.
            if (m_DataCache.ContainsKey(key))
            {
                Log.e(string.Format("Invaild,  {0}Table Id already exists {1}", "TDSign", key));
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
        static Dictionary<int, TDSign> m_DataCache = new Dictionary<int, TDSign>();
        static List<TDSign> m_DataList = new List<TDSign>();

        public static List<TDSign> dataList
        {
            get { return m_DataList; }
        }

        /// <summary>
        /// An unknown id logs a warning and returns null, so callers must check for null.
        /// </summary>
        public static TDSign GetData(int key)
        {
            if (m_DataCache.ContainsKey(key)) return m_DataCache[key];
            Log.w(string.Format("Can't find key {0} in {1}", key, "TDSign"));
            return null;
        }

    }
}

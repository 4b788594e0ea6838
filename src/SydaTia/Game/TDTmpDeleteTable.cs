/*
 * Holds the parsed rows of the "tmp_delete" table as TDTmpDelete objects, both in file order and
 * by level. It works the same way as TDTmpDTable. Parse clears both collections before reading, so
 * Reload replaces all earlier rows.
 */
using UnityEngine;
using System.Collections;
using SydaTia.Game;
using System.Collections.Generic;
using Ixberex;
namespace SydaTia.Game
{
    public static class TDTmpDeleteTable
    {
        private static void CompleteRowAdd(TDTmpDelete tdData)
        {

        }

        /// <summary>
        /// Pairs Parse with the table name "tmp_delete" so the table loader can pass this class the
        /// file bytes.
        /// </summary>
        static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "tmp_delete");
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
            int[] iFiledIndex = dataR.GetFieldIndex(TDTmpDelete.GetFieldHeadIndex());
            for (int i = 0; i < iRowIdx; ++i)
            {
                TDTmpDelete memberInstance = new TDTmpDelete();
                memberInstance.ReadRow(dataR, iFiledIndex);
                // Adds the row before Reset and the CompleteRowAdd hook, which are both empty in
                // the shown code.
                OnAddRow(memberInstance);
                memberInstance.Reset();
                CompleteRowAdd(memberInstance);
            }
            Log.i(string.Format("Parse Success {0}{1}", "TDTmpDelete", ""));
        }

        private static void OnAddRow(TDTmpDelete memberInstance)
        {
            // The key is the level, so two rows with the same level count as duplicates.
            int key = memberInstance.level;

            // The first row for a level is kept and any later one is logged and dropped, so count
            // can be less than the number of rows in the file.
            if (m_DataCache.ContainsKey(key))
            {
                Log.e(string.Format("Invaild,  {0}Table Id already exists {1}", "TDTmpDelete", key));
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
        static Dictionary<int, TDTmpDelete> m_DataCache = new Dictionary<int, TDTmpDelete>();
        static List<TDTmpDelete> m_DataList = new List<TDTmpDelete>();

        public static List<TDTmpDelete> dataList
        {
            get { return m_DataList; }
        }

        /// <summary>
        /// An unknown level logs a warning and returns null, so callers must check for null before
        /// using the row.
        /// </summary>
        public static TDTmpDelete GetData(int key)
        {
            if (m_DataCache.ContainsKey(key)) return m_DataCache[key];
            Log.w(string.Format("Can't find key {0} in {1}", key, "TDTmpDelete"));
            return null;
        }

    }
}

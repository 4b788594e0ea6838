/*
 * Static store of parsed vip rows: a dictionary keyed by level for GetData and a list in file
 * order for dataList. Parse is used by Reload and by the "vip" metadata delegate. It clears both
 * collections, then reads, adds, resets and completes each row in turn.
 */
using UnityEngine;
using System.Collections;
using SydaTia.Game;
using System.Collections.Generic;
using Ixberex;
namespace SydaTia.Game
{
    public static class TDVipTable
    {
        private static void CompleteRowAdd(TDVip tdData)
        {

        }

        static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "vip");
        public static TDTableMetaData metaData
        {
            get
            {
                return m_MetaData;
            }
        }

        public static void Parse(byte[] fileData)
        {
            // Clearing makes Reload a full replacement; dataList hands out this same list object,
            // so holders of it see the new rows.
            m_DataCache.Clear();
            m_DataList.Clear();

            DataStreamReader dataR = new DataStreamReader(fileData);
            int iRowIdx = dataR.GetRowCount();
            int[] iFiledIndex = dataR.GetFieldIndex(TDVip.GetFieldHeadIndex());
            for (int i = 0; i < iRowIdx; ++i)
            {
                TDVip memberInstance = new TDVip();
                memberInstance.ReadRow(dataR, iFiledIndex);
                OnAddRow(memberInstance);
                memberInstance.Reset();
                CompleteRowAdd(memberInstance);
            }
            Log.i(string.Format("Parse Success {0}{1}", "TDVip", ""));
        }

        /// <summary>
        /// The key is the level column, not an id. A row whose level is already loaded is logged
        /// and dropped from both collections, so levels 0, 1, 1 load two rows. A row missing Level
        /// gets key 0.
        /// </summary>
        private static void OnAddRow(TDVip memberInstance)
        {
            int key = memberInstance.level;

            if (m_DataCache.ContainsKey(key))
            {
                Log.e(string.Format("Invaild,  {0}Table Id already exists {1}", "TDVip", key));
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
        static Dictionary<int, TDVip> m_DataCache = new Dictionary<int, TDVip>();
        static List<TDVip> m_DataList = new List<TDVip>();

        public static List<TDVip> dataList
        {
            get { return m_DataList; }
        }

        /// <summary>
        /// Returns null, with a logged warning, for a level that is not loaded.
        /// </summary>
        public static TDVip GetData(int key)
        {
            if (m_DataCache.ContainsKey(key)) return m_DataCache[key];
            Log.w(string.Format("Can't find key {0} in {1}", key, "TDVip"));
            return null;
        }

    }
}

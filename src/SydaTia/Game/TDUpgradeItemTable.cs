/*
 * Keeps every parsed upgradeItem row in two static collections: a dictionary keyed by id for
 * GetData and a list in file order for dataList. Parse is reached directly, through Reload, and
 * through the delegate given to the "upgradeItem" metadata. It empties both collections, then
 * reads each row, adds it through OnAddRow, and calls Reset and CompleteRowAdd on it.
 */
using UnityEngine;
using System.Collections;
using SydaTia.Game;
using System.Collections.Generic;
using Ixberex;
namespace SydaTia.Game
{
    public static class TDUpgradeItemTable
    {
        private static void CompleteRowAdd(TDUpgradeItem tdData)
        {

        }

        static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "upgradeItem");
        public static TDTableMetaData metaData
        {
            get
            {
                return m_MetaData;
            }
        }

        public static void Parse(byte[] fileData)
        {
            // Clearing first makes a reload replace the rows instead of appending; the list is
            // cleared in place, so anyone holding dataList sees the new rows.
            m_DataCache.Clear();
            m_DataList.Clear();

            DataStreamReader dataR = new DataStreamReader(fileData);
            int iRowIdx = dataR.GetRowCount();
            int[] iFiledIndex = dataR.GetFieldIndex(TDUpgradeItem.GetFieldHeadIndex());
            for (int i = 0; i < iRowIdx; ++i)
            {
                TDUpgradeItem memberInstance = new TDUpgradeItem();
                memberInstance.ReadRow(dataR, iFiledIndex);
                OnAddRow(memberInstance);
                memberInstance.Reset();
                CompleteRowAdd(memberInstance);
            }
            Log.i(string.Format("Parse Success {0}{1}", "TDUpgradeItem", ""));
        }

        /// <summary>
        /// The first row with a given id wins: a later duplicate is logged and left out of both
        /// collections, so count and dataList stay in step. For example, ids 3, 5, 3 give count 2.
        /// A row with no Id column is keyed 0.
        /// </summary>
        private static void OnAddRow(TDUpgradeItem memberInstance)
        {
            int key = memberInstance.id;

            if (m_DataCache.ContainsKey(key))
            {
                Log.e(string.Format("Invaild,  {0}Table Id already exists {1}", "TDUpgradeItem", key));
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
        static Dictionary<int, TDUpgradeItem> m_DataCache = new Dictionary<int, TDUpgradeItem>();
        static List<TDUpgradeItem> m_DataList = new List<TDUpgradeItem>();

        public static List<TDUpgradeItem> dataList
        {
            get { return m_DataList; }
        }

        /// <summary>
        /// Returns null, after logging a warning, when the id is not loaded, so callers must check
        /// for null.
        /// </summary>
        public static TDUpgradeItem GetData(int key)
        {
            if (m_DataCache.ContainsKey(key)) return m_DataCache[key];
            Log.w(string.Format("Can't find key {0} in {1}", key, "TDUpgradeItem"));
            return null;
        }

    }
}

/*
 * Loads the "task" table into TDTask rows by id and splits them into daily tasks and achievements.
 * Parse, or Reload, fills m_DataCache and m_DataList. InitQuest must then run to build the two
 * split dictionaries, and GetAchieve, GetDaily and their dictionary properties depend on it. After
 * a Reload, the split keeps the old rows until InitQuest is called again.
 */
using UnityEngine;
using System.Collections;
using SydaTia.Game;
using System.Collections.Generic;
using Ixberex;
namespace SydaTia.Game
{
    public static class TDTaskTable
    {
        /// <summary>
        /// Stays null until InitQuest runs, as does m_DicDaily.
        /// </summary>
        static Dictionary<int, TDTask> m_DicAchieve;
        public static Dictionary<int, TDTask> GetDicAchieve
        {
            get { return m_DicAchieve; }
        }
        static Dictionary<int, TDTask> m_DicDaily;
        public static Dictionary<int, TDTask> GetDicDaily
        {
            get { return m_DicDaily; }
        }

        private static void CompleteRowAdd(TDTask tdData)
        {

        }

        public static void InitQuest()
        {
            // Builds new dictionaries on each call, so calling it again after a Reload rebuilds
            // the split from the current rows.
            m_DicDaily = new Dictionary<int, TDTask>();
            m_DicAchieve = new Dictionary<int, TDTask>();

            for (int i = 0; i < m_DataList.Count; i++)
            {
                // A task with tag -1 is an achievement, while tags 0 and 1 are daily tasks.
                if (m_DataList[i].tag < 0)
                {
                    // Add can't meet a duplicate key here, because OnAddRow keeps at most one row
                    // per id in m_DataList.
                    m_DicAchieve.Add(m_DataList[i].id, m_DataList[i]);
                }
                else
                {
                    m_DicDaily.Add(m_DataList[i].id, m_DataList[i]);
                }
            }
        }

        /// <summary>
        /// Returns null for an unknown id without logging, unlike GetData.
        /// </summary>
        public static TDTask GetAchieve(int id)
        {
            return m_DicAchieve.ContainsKey(id) ? m_DicAchieve[id] : null;
        }

        public static TDTask GetDaily(int id)
        {
            return m_DicDaily.ContainsKey(id) ? m_DicDaily[id] : null;
        }

        /// <summary>
        /// Pairs Parse with the table name "task" for the table loader.
        /// </summary>
        static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "task");
        public static TDTableMetaData metaData
        {
            get
            {
                return m_MetaData;
            }
        }

        public static void Parse(byte[] fileData)
        {
            // Clearing first means Reload replaces the earlier rows instead of adding to them.
            m_DataCache.Clear();
            m_DataList.Clear();

            DataStreamReader dataR = new DataStreamReader(fileData);
            int iRowIdx = dataR.GetRowCount();
            int[] iFiledIndex = dataR.GetFieldIndex(TDTask.GetFieldHeadIndex());
            for (int i = 0; i < iRowIdx; ++i)
            {
                TDTask memberInstance = new TDTask();
                memberInstance.ReadRow(dataR, iFiledIndex);
                OnAddRow(memberInstance);
                memberInstance.Reset();
                CompleteRowAdd(memberInstance);
            }
            Log.i(string.Format("Parse Success {0}{1}", "TDTask", ""));
        }

        private static void OnAddRow(TDTask memberInstance)
        {
            int key = memberInstance.id;

            // On a duplicate id the first row is kept and the later one is logged and dropped.
            if (m_DataCache.ContainsKey(key))
            {
                Log.e(string.Format("Invaild,  {0}Table Id already exists {1}", "TDTask", key));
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
        static Dictionary<int, TDTask> m_DataCache = new Dictionary<int, TDTask>();
        static List<TDTask> m_DataList = new List<TDTask>();

        public static List<TDTask> dataList
        {
            get { return m_DataList; }
        }

        /// <summary>
        /// An unknown id logs a warning and returns null.
        /// </summary>
        public static TDTask GetData(int key)
        {
            if (m_DataCache.ContainsKey(key)) return m_DataCache[key];
            Log.w(string.Format("Can't find key {0} in {1}", key, "TDTask"));
            return null;
        }

    }
}

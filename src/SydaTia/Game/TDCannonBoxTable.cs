// Auto generate by tools
// You should not modify this file
using System.Collections.Generic;

namespace SydaTia.Game
{
    /// <summary>
    /// Static lookup of TDCannonBox rows keyed by cannon_level, plus weighted draws that pick a
    /// value from the row one above the saved maxPlaneLevel. Parse or Reload must run before any
    /// lookup, or every lookup misses.
    /// </summary>
    public static class TDCannonBoxTable
    {
        #region TD Start

        /// <summary>
        /// Hook run once per row at the end of Parse, after Reset. It does nothing for this table.
        /// </summary>
        static void CompleteRowAdd(TDCannonBox tdData)
        {
        }

        /// <summary>
        /// Picks an index of lstWeight with a chance proportional to its weight. The draw from
        /// RandomHelper.Range(0, totalWeight) walks down the list, subtracting each weight it
        /// passes, until it falls inside one. Example: weights [10, 30, 60] and a draw of 35: 35 ≥
        /// 10 leaves 25, and 25 &lt; 30, so index 1 is returned.
        /// </summary>
        public static int CalResultId(List<int> lstWeight)
        {
            int totalWeight = 0;
            for (int i = 0; i < lstWeight.Count; i++)
            {
                totalWeight += lstWeight[i];
            }
            int random = Ixberex.RandomHelper.Range(0, totalWeight);
            // Stays 0 when no weight is landed in, such as with an empty list or a draw that
            // passes every weight.
            int result = 0;
            for (int i = 0; i < lstWeight.Count; i++)
            {
                if (random >= lstWeight[i])
                {
                    random -= lstWeight[i];
                }
                else
                {
                    result = i;
                    break;
                }
            }

            return result;
        }

        public static int GetRandomFreeLevel()
        {
            // Reads the row keyed one above the saved maxPlaneLevel. GetData returns null when
            // that row is missing, so the table needs a row for every level reached here.
            // LstRandomFreeWeight and LstRandomFree are used as parallel lists: the index drawn
            // over the weights selects the entry, and the method returns that entry minus one.
            TDCannonBox cannonBox = GetData(Ixberex.DataClassHandler<GameData>.data.maxPlaneLevel + 1);
            int result = CalResultId(cannonBox.LstRandomFreeWeight);
            return cannonBox.LstRandomFree[result] - 1;
        }

        public static int GetRandomFreeAd()
        {
            // Same draw as GetRandomFreeLevel, over the LstRandomAdWeight and LstRandomAd pair.
            TDCannonBox cannonBox = GetData(Ixberex.DataClassHandler<GameData>.data.maxPlaneLevel + 1);
            int result = CalResultId(cannonBox.LstRandomAdWeight);
            return cannonBox.LstRandomAd[result] - 1;
        }
        #endregion

        #region TD_Manager

        /// <summary>
        /// Pairs this class's Parse with the table name "CannonBox".
        /// </summary>
        private static Ixberex.TDTableMetaData m_MetaData = new Ixberex.TDTableMetaData(Parse, "CannonBox");

        public static Ixberex.TDTableMetaData metaData { get { return m_MetaData; } }

        //Key:cannon_level 			Value:defaultValue
        private static Dictionary<int, TDCannonBox> m_DataCache = new Dictionary<int, TDCannonBox>();
        /// <summary>
        /// Rows in file order, holding the same objects as m_DataCache.
        /// </summary>
        private static List<TDCannonBox> m_DataList = new List<TDCannonBox>();

        /// <summary>
        /// Rebuilds both stores from serialized table data. It clears them, maps the file's column
        /// headers to TDCannonBox field slots once, and then, for each row, reads it, stores it by
        /// key, and runs Reset and CompleteRowAdd on the stored object.
        /// </summary>
        public static void Parse(byte[] fileData)
        {
            m_DataCache.Clear();
            m_DataList.Clear();

            Ixberex.DataStreamReader dataR = new Ixberex.DataStreamReader(fileData);
            int rowCount = dataR.GetRowCount();
            int[] fieldIndex = dataR.GetFieldIndex(TDCannonBox.GetFieldHeadIndex());
            for (int i = 0; i < rowCount; i++)
            {
                TDCannonBox memberInstance = new TDCannonBox();
                memberInstance.ReadRow(dataR, fieldIndex);
                OnAddRow(memberInstance);
                memberInstance.Reset();
                CompleteRowAdd(memberInstance);
            }

            Ixberex.Log.i(string.Format("Parse Success {0}", "TDCannonBox"));
        }

        static void OnAddRow(TDCannonBox memberInstance)
        {
            // The first row with a given cannon_level is kept. Later duplicates are logged as
            // errors and left out of both the cache and the list, so count always equals
            // dataList.Count.
            int id = memberInstance.cannon_level;
            if (m_DataCache.ContainsKey(id))
            {
                Ixberex.Log.e(string.Format("Invaild,  TDCannonBoxTable Id already exists {0}", id));
            }
            else
            {
                m_DataCache.Add(id, memberInstance);
                m_DataList.Add(memberInstance);
            }
        }

        public static void Reload(byte[] fileData)
        {
            // Reload is a full re-parse. The list behind dataList is cleared and refilled rather
            // than replaced, so callers holding it see the new rows.
            Parse(fileData);
        }

        public static int count
        {
            get
            {
                return m_DataCache.Count;
            }
        }

        public static List<TDCannonBox> dataList
        {
            get
            {
                return m_DataList;
            }
        }
        /// <summary>
        /// Returns null after a warning log when the key is absent.
        /// </summary>
        public static TDCannonBox GetData(int key)
        {
            if (m_DataCache.ContainsKey(key))
            {
                return m_DataCache[key];
            }
            else
            {
                Ixberex.Log.w(string.Format("Can't find key {0} in {1}", key, "TDCannonBox"));
            }

            return null;
        }
        #endregion
    }
}

// Auto generate by tools
// You should not modify this file
using System.Collections.Generic;

namespace SydaTia.Game
{
    /// <summary>
    /// One row of the unlock table, with four integer levels read from the "Level_high",
    /// "Level_main", "Level_Buy_Cash" and "Level_Buy_Star" columns. TDCannonUnlockTable uses
    /// level_high as the key.
    /// </summary>
    public class TDCannonUnlock
    {
        #region TD_Field_Comment
        /// <value>
        /// 解锁的最高炮等级
        /// </value>
        public int level_high
        {
            get
            {
                return (int)m_Level_high;
            }
        }

        /// <value>
        /// 用于作为主炮的解锁礼盒的等级
        /// </value>
        public int level_main
        {
            get
            {
                return (int)m_Level_main;
            }
        }

        /// <value>
        /// 价格为钻石的礼盒里的炮等级上限
        /// </value>
        public int level_Buy_Cash
        {
            get
            {
                return (int)m_Level_Buy_Cash;
            }
        }

        /// <value>
        /// 价格为星星的礼盒里的炮等级上限
        /// </value>
        public int level_Buy_Star
        {
            get
            {
                return (int)m_Level_Buy_Star;
            }
        }
        #endregion

        #region TD_Field
        /// <summary>
        /// Each field is held as EInt and starts at 0, so a column missing from the file reads back
        /// as 0 through its property.
        /// </summary>
        private EInt m_Level_high = (EInt)0;
        private EInt m_Level_main = (EInt)0;
        private EInt m_Level_Buy_Cash = (EInt)0;
        private EInt m_Level_Buy_Star = (EInt)0;
        #endregion

        #region TD_Func
        public TDCannonUnlock()
        {
        }

        public void Reset()
        {
        }

        /// <summary>
        /// Walks the row's columns while MoreFieldOnRow returns something other than -1. filedIndex
        /// turns that column index into the slot number assigned in GetFieldHeadIndex, and the
        /// switch stores the value read for that slot.
        /// </summary>
        public void ReadRow(Ixberex.DataStreamReader dataR, int[] filedIndex)
        {
            int fieldIdx;
            while ((fieldIdx = dataR.MoreFieldOnRow()) != -1)
            {
                switch (filedIndex[fieldIdx])
                {
                    case 0:
                        m_Level_high = (EInt)dataR.ReadInt();
                        break;
                    case 1:
                        m_Level_main = (EInt)dataR.ReadInt();
                        break;
                    case 2:
                        m_Level_Buy_Cash = (EInt)dataR.ReadInt();
                        break;
                    case 3:
                        m_Level_Buy_Star = (EInt)dataR.ReadInt();
                        break;
                    // Columns with no known slot are not assigned to any field.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// The slot numbers here must match the cases in ReadRow. Renaming a column in the data
        /// means changing its key here.
        /// </summary>
        public static Dictionary<string, int> GetFieldHeadIndex()
        {
            Dictionary<string, int> dicFieldIndex = new Dictionary<string, int>(4);
            dicFieldIndex.Add("Level_high", 0);
            dicFieldIndex.Add("Level_main", 1);
            dicFieldIndex.Add("Level_Buy_Cash", 2);
            dicFieldIndex.Add("Level_Buy_Star", 3);
            return dicFieldIndex;
        }
        #endregion
    }
}

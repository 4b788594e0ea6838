// Auto generate by tools
// You should not modify this file
using System.Collections.Generic;

namespace SydaTia.Game
{
    /// <summary>
    /// One row with an integer id, two text columns (dayDes and icon) and an integer amountReward.
    /// </summary>
    public class TDSign
    {
        #region TD_Field_Comment
        /// <value>
        /// Auto Generate Comment:Id
        /// </value>
        public int id
        {
            get
            {
                return (int)m_Id;
            }
        }

        /// <value>
        /// 第几天，介绍
        /// </value>
        public string dayDes
        {
            get
            {
                return m_DayDes;
            }
        }

        /// <value>
        /// 图标
        /// </value>
        public string icon
        {
            get
            {
                return m_Icon;
            }
        }

        /// <value>
        /// 奖励数量
        /// </value>
        public int amountReward
        {
            get
            {
                return (int)m_AmountReward;
            }
        }
        #endregion

        #region TD_Field
        /// <summary>
        /// The ints start at 0 and the strings at null. That is what a property returns when its
        /// column is missing from the file.
        /// </summary>
        private EInt m_Id = (EInt)0;
        private string m_DayDes;
        private string m_Icon;
        private EInt m_AmountReward = (EInt)0;
        #endregion

        #region TD_Func
        public TDSign()
        {
        }

        /// <summary>
        /// Empty, so there is no derived data beyond the four fields that are read.
        /// </summary>
        public void Reset()
        {
        }

        /// <summary>
        /// Columns are read until MoreFieldOnRow returns -1, and each one is routed through
        /// filedIndex to a slot. The slot picks ReadInt for id and amountReward, and ReadString for
        /// the two text fields.
        /// </summary>
        public void ReadRow(Ixberex.DataStreamReader dataR, int[] filedIndex)
        {
            int fieldIdx;
            while ((fieldIdx = dataR.MoreFieldOnRow()) != -1)
            {
                switch (filedIndex[fieldIdx])
                {
                    case 0:
                        m_Id = (EInt)dataR.ReadInt();
                        break;
                    case 1:
                        m_DayDes = dataR.ReadString();
                        break;
                    case 2:
                        m_Icon = dataR.ReadString();
                        break;
                    case 3:
                        m_AmountReward = (EInt)dataR.ReadInt();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// The header names "Id", "DayDes", "Icon" and "AmountReward" map to slots 0 to 3, which
        /// must match the cases in ReadRow.
        /// </summary>
        public static Dictionary<string, int> GetFieldHeadIndex()
        {
            Dictionary<string, int> dicFieldIndex = new Dictionary<string, int>(4);
            dicFieldIndex.Add("Id", 0);
            dicFieldIndex.Add("DayDes", 1);
            dicFieldIndex.Add("Icon", 2);
            dicFieldIndex.Add("AmountReward", 3);
            return dicFieldIndex;
        }
        #endregion
    }
}

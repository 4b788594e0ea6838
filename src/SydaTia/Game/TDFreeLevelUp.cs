// Auto generate by tools
// You should not modify this file
using System.Collections.Generic;

namespace SydaTia.Game
{
    /// <summary>
    /// A row with three integers: minus_level, which TDFreeLevelUpTable keys on, plus added_level
    /// and rate.
    /// </summary>
    public class TDFreeLevelUp
    {
        #region TD_Field_Comment
        /// <value>
        /// 减少的等级
        /// </value>
        public int minus_level
        {
            get
            {
                return (int)m_Minus_level;
            }
        }

        /// <value>
        /// 相加的等级
        /// </value>
        public int added_level
        {
            get
            {
                return (int)m_Added_level;
            }
        }

        /// <value>
        /// 几率
        /// </value>
        public int rate
        {
            get
            {
                return (int)m_Rate;
            }
        }
        #endregion

        #region TD_Field
        /// <summary>
        /// Each defaults to 0 and keeps that value when its column is absent.
        /// </summary>
        private EInt m_Minus_level = (EInt)0;
        private EInt m_Added_level = (EInt)0;
        private EInt m_Rate = (EInt)0;
        #endregion

        #region TD_Func
        public TDFreeLevelUp()
        {
        }

        public void Reset()
        {
        }

        /// <summary>
        /// Reads each column present on the row into the field its slot names, stopping when
        /// MoreFieldOnRow returns -1.
        /// </summary>
        public void ReadRow(Ixberex.DataStreamReader dataR, int[] filedIndex)
        {
            int fieldIdx;
            while ((fieldIdx = dataR.MoreFieldOnRow()) != -1)
            {
                switch (filedIndex[fieldIdx])
                {
                    case 0:
                        m_Minus_level = (EInt)dataR.ReadInt();
                        break;
                    case 1:
                        m_Added_level = (EInt)dataR.ReadInt();
                        break;
                    case 2:
                        m_Rate = (EInt)dataR.ReadInt();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Slots 0, 1 and 2 here must stay aligned with the cases in ReadRow.
        /// </summary>
        public static Dictionary<string, int> GetFieldHeadIndex()
        {
            Dictionary<string, int> dicFieldIndex = new Dictionary<string, int>(3);
            dicFieldIndex.Add("Minus_level", 0);
            dicFieldIndex.Add("Added_level", 1);
            dicFieldIndex.Add("Rate", 2);
            return dicFieldIndex;
        }
        #endregion
    }
}

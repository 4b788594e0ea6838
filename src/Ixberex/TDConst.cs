// Written in the same form as the generated TD* table files: a Key/Value row of the const and language tables.
using System.Collections.Generic;

namespace Ixberex
{
    public class TDConst
    {
        #region TD_Field_Comment
        /// <value>
        /// The row's name: a ConstType name, or a language key
        /// </value>
        public string key
        {
            get
            {
                return m_Key;
            }
        }

        /// <value>
        /// The row's value: the const, or the text
        /// </value>
        public string value
        {
            get
            {
                return m_Value;
            }
        }
        #endregion

        #region TD_Field
        private string m_Key;
        private string m_Value;
        #endregion

        #region TD_Func
        public void ReadRow(DataStreamReader dataR, int[] filedIndex)
        {
            int fieldIdx;
            while ((fieldIdx = dataR.MoreFieldOnRow()) != -1)
            {
                switch (filedIndex[fieldIdx])
                {
                    case 0:
                        m_Key = dataR.ReadString();
                        break;
                    case 1:
                        m_Value = dataR.ReadString();
                        break;
                    default:
                        break;
                }
            }
        }

        public static Dictionary<string, int> GetFieldHeadIndex()
        {
            Dictionary<string, int> dicFieldIndex = new Dictionary<string, int>(2);
            dicFieldIndex.Add("Key", 0);
            dicFieldIndex.Add("Value", 1);
            return dicFieldIndex;
        }
        #endregion
    }
}

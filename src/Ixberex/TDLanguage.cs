// Auto generate by tools
// You should not modify this file
using System.Collections.Generic;

namespace Ixberex
{
    public class TDLanguage
    {
        #region TD_Field_Comment
        /// <value>
        /// Auto Generate Comment:文本键
        /// </value>
        public string key
        {
            get
            {
                return m_Key;
            }
        }

        /// <value>
        /// Auto Generate Comment:文本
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
        public TDLanguage()
        {
        }

        public void Reset()
        {
        }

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

using System;

namespace Ixberex
{
    /// <summary>
    /// What TableModule needs to load one table: the file name (Resources/Table/&lt;name&gt;) and the
    /// table's parse method.
    /// </summary>
    public class TDTableMetaData
    {
        private Action<byte[]> m_OnParse;
        private string m_TableName;

        public TDTableMetaData(Action<byte[]> parse, string tableFileName)
        {
            m_OnParse = parse;
            m_TableName = tableFileName;
        }

        public string tableName
        {
            get { return m_TableName; }
        }

        public Action<byte[]> onParse
        {
            get { return m_OnParse; }
        }
    }
}

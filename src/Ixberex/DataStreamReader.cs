using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Ixberex
{
    /// <summary>
    /// Reads one table file: UTF-8 text, the first line the field names, then one row a line, the cells
    /// separated by tabs. Blank lines are skipped.
    /// A table row's ReadRow walks its row with MoreFieldOnRow (the next column, or -1 at the row's end,
    /// which also moves on to the next row) and reads the current cell with ReadInt/ReadFloat/ReadString.
    /// A column the table does not know is skipped (GetFieldIndex gives it -1); a short row ends early, so
    /// the fields it lacks keep their defaults; cells past the header's last column are ignored.
    /// </summary>
    public class DataStreamReader
    {
        private const char SEPARATOR = '\t';

        private string[] m_Header = new string[0];
        private List<string[]> m_Rows = new List<string[]>();
        private int m_RowIndex;
        private int m_ColumnIndex = -1;

        public DataStreamReader(byte[] fileData)
        {
            string text = fileData == null ? string.Empty : Encoding.UTF8.GetString(fileData);
            if (text.Length > 0 && text[0] == '\uFEFF')
            {
                text = text.Substring(1);
            }

            bool isHeader = true;
            foreach (string rawLine in text.Split('\n'))
            {
                string line = rawLine.TrimEnd('\r');
                if (line.Trim().Length == 0)
                {
                    continue;
                }

                string[] cells = line.Split(SEPARATOR);
                if (isHeader)
                {
                    for (int i = 0; i < cells.Length; ++i)
                    {
                        cells[i] = cells[i].Trim();
                    }
                    m_Header = cells;
                    isHeader = false;
                    continue;
                }

                if (cells.Length < m_Header.Length)
                {
                    Log.w(string.Format("DataStreamReader: row {0} has {1} of {2} fields, the rest keep their defaults",
                        m_Rows.Count + 1, cells.Length, m_Header.Length));
                }
                m_Rows.Add(cells);
            }
        }

        public int GetRowCount()
        {
            return m_Rows.Count;
        }

        /// <summary>
        /// Maps each column of the file to the table's field code (headIndex: field name to code);
        /// a column whose name the table lacks gets -1. A field name the file lacks is warned about.
        /// </summary>
        public int[] GetFieldIndex(Dictionary<string, int> headIndex)
        {
            int[] result = new int[m_Header.Length];
            for (int i = 0; i < m_Header.Length; ++i)
            {
                int code;
                if (headIndex.TryGetValue(m_Header[i], out code))
                {
                    result[i] = code;
                }
                else
                {
                    result[i] = -1;
                    Log.w(string.Format("DataStreamReader: column '{0}' is not a field of the table, skipped", m_Header[i]));
                }
            }

            foreach (string name in headIndex.Keys)
            {
                if (System.Array.IndexOf(m_Header, name) < 0)
                {
                    Log.w(string.Format("DataStreamReader: field '{0}' has no column, it keeps its default", name));
                }
            }
            return result;
        }

        /// <summary>
        /// Moves to the next cell of the current row and returns its column, or returns -1 at the row's
        /// end and moves on to the next row.
        /// </summary>
        public int MoreFieldOnRow()
        {
            if (m_RowIndex >= m_Rows.Count)
            {
                return -1;
            }

            int cellCount = System.Math.Min(m_Rows[m_RowIndex].Length, m_Header.Length);
            ++m_ColumnIndex;
            if (m_ColumnIndex >= cellCount)
            {
                ++m_RowIndex;
                m_ColumnIndex = -1;
                return -1;
            }
            return m_ColumnIndex;
        }

        /// <summary>
        /// The current cell as an int; an empty cell is 0.
        /// </summary>
        public int ReadInt()
        {
            string cell = CurrentCell().Trim();
            if (cell.Length == 0)
            {
                return 0;
            }
            int value;
            if (!int.TryParse(cell, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            {
                LogBadCell(cell, "int");
            }
            return value;
        }

        /// <summary>
        /// The current cell as a float (a '.' decimal point); an empty cell is 0.
        /// </summary>
        public float ReadFloat()
        {
            string cell = CurrentCell().Trim();
            if (cell.Length == 0)
            {
                return 0f;
            }
            float value;
            if (!float.TryParse(cell, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                LogBadCell(cell, "float");
            }
            return value;
        }

        public string ReadString()
        {
            return CurrentCell();
        }

        private string CurrentCell()
        {
            if (m_RowIndex >= m_Rows.Count || m_ColumnIndex < 0 || m_ColumnIndex >= m_Rows[m_RowIndex].Length)
            {
                return string.Empty;
            }
            return m_Rows[m_RowIndex][m_ColumnIndex];
        }

        private void LogBadCell(string cell, string typeName)
        {
            Log.w(string.Format("DataStreamReader: row {0} column '{1}': '{2}' is not a valid {3}, read 0",
                m_RowIndex + 1, m_Header[m_ColumnIndex], cell, typeName));
        }
    }
}

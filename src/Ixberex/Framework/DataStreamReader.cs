using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Ixberex
{
    /// <summary>
    /// Reads a text table: UTF-8, tab-separated, a header row of column names, then one row a line
    /// (blank lines skipped). A row's cells are walked with MoreFieldOnRow and read with ReadInt,
    /// ReadFloat or ReadString; the walk moves to the next row once MoreFieldOnRow returns -1.
    /// </summary>
    public class DataStreamReader
    {
        string[] m_Header;
        List<string[]> m_Rows = new List<string[]>();
        int m_Row;
        int m_Col = -1;

        public DataStreamReader(byte[] data)
        {
            string[] lines = new UTF8Encoding(false).GetString(data).TrimStart('\uFEFF').Split('\n');
            foreach (string line in lines)
            {
                string l = line.TrimEnd('\r');
                if (l.Trim().Length == 0)
                {
                    continue;
                }
                if (m_Header == null)
                {
                    m_Header = l.Split('\t');
                }
                else
                {
                    m_Rows.Add(l.Split('\t'));
                }
            }
            if (m_Header == null)
            {
                m_Header = new string[0];
            }
        }

        public int GetRowCount()
        {
            return m_Rows.Count;
        }

        /// <summary>
        /// For each file column, its case number in headerToCase, or -1 for a column it does not name.
        /// </summary>
        public int[] GetFieldIndex(Dictionary<string, int> headerToCase)
        {
            int[] ret = new int[m_Header.Length];
            for (int i = 0; i < m_Header.Length; i++)
            {
                int index;
                ret[i] = headerToCase.TryGetValue(m_Header[i].Trim(), out index) ? index : -1;
            }
            return ret;
        }

        /// <summary>
        /// Steps to the next cell of the current row and gives its column, or -1 at the row's end (a
        /// short row ends early; cells past the header are ignored), and then moves to the next row.
        /// A cell nobody reads is simply passed over.
        /// </summary>
        public int MoreFieldOnRow()
        {
            if (m_Row >= m_Rows.Count)
            {
                return -1;
            }
            m_Col++;
            if (m_Col < m_Rows[m_Row].Length && m_Col < m_Header.Length)
            {
                return m_Col;
            }
            m_Row++;
            m_Col = -1;
            return -1;
        }

        string Cell()
        {
            return m_Rows[m_Row][m_Col].Trim();
        }

        public int ReadInt()
        {
            string s = Cell();
            return s.Length == 0 ? 0 : int.Parse(s, CultureInfo.InvariantCulture);
        }

        public float ReadFloat()
        {
            string s = Cell();
            return s.Length == 0 ? 0f : float.Parse(s, CultureInfo.InvariantCulture);
        }

        public string ReadString()
        {
            return Cell();
        }
    }
}

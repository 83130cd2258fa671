using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Ixberex
{
    /// <summary>
    /// Reads a text table: UTF-8, tab-separated, a header row of column names, then one row a line.
    /// A row's cells are walked with MoreFieldOnRow and read with ReadInt, ReadFloat or ReadString;
    /// the walk moves to the next row once MoreFieldOnRow returns -1.
    /// </summary>
    public class DataStreamReader
    {
        string[] m_Header;
        List<string[]> m_Rows = new List<string[]>();
        int m_Row;
        int m_Col = -1;

        public DataStreamReader(byte[] data)
        {
            string[] lines = Encoding.UTF8.GetString(data).Split('\n', StringSplitOptions.RemoveEmptyEntries);
            m_Header = lines[0].Split('\t');
            for (int i = 1; i < lines.Length; i++)
            {
                m_Rows.Add(lines[i].Split('\t'));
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
                ret[i] = headerToCase.TryGetValue(m_Header[i], out index) ? index : -1;
            }
            return ret;
        }

        /// <summary>
        /// Steps to the next cell of the current row and gives its column, or -1 at the row's end (a
        /// short row ends early), and then moves to the next row.
        /// A cell nobody reads is simply passed over.
        /// </summary>
        public int MoreFieldOnRow()
        {
            m_Col++;
            if (m_Col < m_Rows[m_Row].Length)
            {
                return m_Col;
            }
            m_Row++;
            m_Col = -1;
            return -1;
        }

        string Cell()
        {
            return m_Rows[m_Row][m_Col];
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

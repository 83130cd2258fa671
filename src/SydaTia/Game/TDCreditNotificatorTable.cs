/*
 * Loads the creditNotificator table as a plain list of title and message keys and picks one row at
 * random. Rows are not keyed, so every row is kept in file order, repeats included; Parse clears
 * the list before refilling it.
 */
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// One row of the creditNotificator table; title and msg are language keys.
    /// </summary>
    public class TDCreditNotificator
    {
    string m_Title;
    public string title{ get{ return m_Title;}}

    string m_Msg;
    public string msg{ get{ return m_Msg;}}

        /// <summary>
        /// Reads until MoreFieldOnRow gives -1. A row without Title or Msg keeps null there, and
        /// callers receive it as is.
        /// </summary>
        public void ReadRow(DataStreamReader dataR, int[] filedIndex)
        {
            int field;
            while((field = dataR.MoreFieldOnRow()) != -1)
            {
                switch(filedIndex[field])
                {
                case 0: m_Title = dataR.ReadString();break;
                case 1: m_Msg = dataR.ReadString();break;
                }
            }
        }

        /// <summary>
        /// Maps header names to the case numbers of ReadRow, so the two lists change together.
        /// </summary>
        public static Dictionary<string, int> GetFieldHeadIndex()
        {
            Dictionary<string, int> ret = new Dictionary<string, int>(2);
            ret.Add("Title", 0);
            ret.Add("Msg", 1);
            return ret;
        }
    }

    public static class TDCreditNotificatorTable
    {
        static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "creditNotificator");
        static List<TDCreditNotificator> m_DataList = new List<TDCreditNotificator>();

        public static TDTableMetaData metaData
        {
            get { return m_MetaData; }
        }

        public static void Parse(byte[] fileData)
        {
            m_DataList.Clear();

            DataStreamReader dataR = new DataStreamReader(fileData);
            int rowCount = dataR.GetRowCount();
            int[] filedIndex = dataR.GetFieldIndex(TDCreditNotificator.GetFieldHeadIndex());
            for(int i = 0; i < rowCount; ++i)
            {
                TDCreditNotificator memberInstance = new TDCreditNotificator();
                memberInstance.ReadRow(dataR, filedIndex);
                m_DataList.Add(memberInstance);
            }
            Log.i("Parse Success TDCreditNotificator");
        }

        // A random row, or null for an empty table.
        public static TDCreditNotificator GetRandomData()
        {
            // Returns before any index is drawn, so RandomHelper.Range is never asked for an index
            // into an empty list from here; callers must handle the null.
            if (m_DataList.Count == 0)
            {
                return null;
            }
            return m_DataList[RandomHelper.Range(0, m_DataList.Count)];
        }
    }

}

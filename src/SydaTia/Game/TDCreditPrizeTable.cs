/*
 * Loads the creditPrize table into TDCreditPrize rows, kept by id and in file order. Parse reads
 * every row through ReadRow, with GetFieldHeadIndex naming the columns. OnAddRow drops any row
 * whose id is already stored, so GetData and dataList hold the same rows. Unlike the jackpot and
 * task tables, portId here has no lookup map; callers read it off a row.
 */
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// One row of the creditPrize table: 1 = phone, 2 = coin bag. title is a format taking the chip
    /// count.
    /// </summary>
    public class TDCreditPrize
    {
    EInt m_Id = 0;
    public int id{ get{ return (int)m_Id;}}

    string m_Title;
    public string title{ get{ return m_Title;}}

    string m_PortId;
    public string portId{ get{ return m_PortId;}}

        /// <summary>
        /// A missing Id column leaves id 0, so when several rows lack one, only the first of them
        /// is kept.
        /// </summary>
        public void ReadRow(DataStreamReader dataR, int[] filedIndex)
        {
            int field;
            while((field = dataR.MoreFieldOnRow()) != -1)
            {
                switch(filedIndex[field])
                {
                case 0: m_Id = dataR.ReadInt();break;
                case 1: m_Title = dataR.ReadString();break;
                case 2: m_PortId = dataR.ReadString();break;
                }
            }
        }

        public static Dictionary<string, int> GetFieldHeadIndex()
        {
            Dictionary<string, int> ret = new Dictionary<string, int>(3);
            ret.Add("Id", 0);
            ret.Add("Title", 1);
            ret.Add("PortId", 2);
            return ret;
        }
    }

    public static class TDCreditPrizeTable
    {
        static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "creditPrize");
        static Dictionary<int, TDCreditPrize> m_DataCache = new Dictionary<int, TDCreditPrize>();
        static List<TDCreditPrize> m_DataList = new List<TDCreditPrize>();

        public static TDTableMetaData metaData
        {
            get { return m_MetaData; }
        }

        public static void Parse(byte[] fileData)
        {
            // Clearing both stores first makes Parse a full reload; no row of an earlier load
            // survives it.
            m_DataCache.Clear();
            m_DataList.Clear();

            DataStreamReader dataR = new DataStreamReader(fileData);
            int rowCount = dataR.GetRowCount();
            int[] filedIndex = dataR.GetFieldIndex(TDCreditPrize.GetFieldHeadIndex());
            for(int i = 0; i < rowCount; ++i)
            {
                TDCreditPrize memberInstance = new TDCreditPrize();
                memberInstance.ReadRow(dataR, filedIndex);
                OnAddRow(memberInstance);
            }
            Log.i("Parse Success TDCreditPrize");
        }

        // On a duplicate id the first row wins.
        static void OnAddRow(TDCreditPrize memberInstance)
        {
            int tempKey = memberInstance.id;
            // Example: ids 1, 2, 1 keep the first 1 and the 2; the second 1 is logged and left out
            // of dataList as well.
            if (m_DataCache.ContainsKey(tempKey))
            {
                Log.e("Invaild,  TDCreditPrizeTable Id already exists {0}", tempKey);
                return;
            }
            m_DataCache.Add(tempKey, memberInstance);
            m_DataList.Add(memberInstance);
        }

        /// <summary>
        /// Returns the live list, not a copy; the next Parse empties and refills it in place.
        /// </summary>
        public static List<TDCreditPrize> dataList
        {
            get { return m_DataList; }
        }

        // Null, after a warning, for a missing key.
        public static TDCreditPrize GetData(int key)
        {
            // Example: GetData(3) on a table with ids 1 and 2 logs a warning and gives null, so
            // callers must check before reading title or portId.
            if (m_DataCache.ContainsKey(key))
            {
                return m_DataCache[key];
            }
            Log.w("Can't find key {0} in TDCreditPrize", key);
            return null;
        }
    }

}

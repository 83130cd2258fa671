/*
 * Loads the creditDrawRule table. Parse rebuilds a cache keyed by id and a list in file order;
 * GetData looks rows up by id, and dataList exposes them in order. With ids 0..n-1 in file order,
 * dataList[i].id equals i, so a row index picked by the draw also works as a GetData key.
 */
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// One row of the creditDrawRule table: an egg-draw outcome; limit is how often a day it may come
    /// (0 = no cap). Ids must run 0..n-1 in file order, as the draw picks a row index.
    /// </summary>
    public class TDCreditDrawRule
    {
    EInt m_Id = 0;
    public int id{ get{ return (int)m_Id;}}

    EInt m_Amount = 0;
    public int amount{ get{ return (int)m_Amount;}}

    EInt m_Weight = 0;
    public int weight{ get{ return (int)m_Weight;}}

    EInt m_Limit = 0;
    /// <summary>
    /// Read as a plain count. Only the summary's rule gives 0 its no-cap meaning here.
    /// </summary>
    public int limit{ get{ return (int)m_Limit;}}

        public void ReadRow(DataStreamReader dataR, int[] filedIndex)
        {
            int field;
            while((field = dataR.MoreFieldOnRow()) != -1)
            {
                switch(filedIndex[field])
                {
                case 0: m_Id = dataR.ReadInt();break;
                case 1: m_Amount = dataR.ReadInt();break;
                case 2: m_Weight = dataR.ReadInt();break;
                case 3: m_Limit = dataR.ReadInt();break;
                }
            }
        }

        public static Dictionary<string, int> GetFieldHeadIndex()
        {
            Dictionary<string, int> ret = new Dictionary<string, int>(4);
            ret.Add("Id", 0);
            ret.Add("Amount", 1);
            ret.Add("Weight", 2);
            ret.Add("Limit", 3);
            return ret;
        }
    }

    public static class TDCreditDrawRuleTable
    {
        static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "creditDrawRule");
        static Dictionary<int, TDCreditDrawRule> m_DataCache = new Dictionary<int, TDCreditDrawRule>();
        static List<TDCreditDrawRule> m_DataList = new List<TDCreditDrawRule>();

        public static TDTableMetaData metaData
        {
            get { return m_MetaData; }
        }

        public static void Parse(byte[] fileData)
        {
            // Both containers are cleared, so re-parsing replaces every row.
            m_DataCache.Clear();
            m_DataList.Clear();

            DataStreamReader dataR = new DataStreamReader(fileData);
            int rowCount = dataR.GetRowCount();
            int[] filedIndex = dataR.GetFieldIndex(TDCreditDrawRule.GetFieldHeadIndex());
            for(int i = 0; i < rowCount; ++i)
            {
                TDCreditDrawRule memberInstance = new TDCreditDrawRule();
                memberInstance.ReadRow(dataR, filedIndex);
                OnAddRow(memberInstance);
            }
            Log.i("Parse Success TDCreditDrawRule");
        }

        // On a duplicate id the first row wins.
        static void OnAddRow(TDCreditDrawRule memberInstance)
        {
            int tempKey = memberInstance.id;
            if (m_DataCache.ContainsKey(tempKey))
            {
                // The later row is dropped from the cache and the list alike, so count and
                // dataList.Count stay equal.
                Log.e("Invaild,  TDCreditDrawRuleTable Id already exists {0}", tempKey);
                return;
            }
            m_DataCache.Add(tempKey, memberInstance);
            m_DataList.Add(memberInstance);
        }

        public static int count
        {
            // This is the number of distinct ids. After a duplicate is dropped it is less than the
            // file's row count.
            get { return m_DataCache.Count; }
        }

        public static List<TDCreditDrawRule> dataList
        {
            // Returns the live list, not a copy, so a caller that changes it changes the table.
            get { return m_DataList; }
        }

        // Null, after a warning, for a missing key.
        public static TDCreditDrawRule GetData(int key)
        {
            if (m_DataCache.ContainsKey(key))
            {
                return m_DataCache[key];
            }
            // A missing key returns null, so callers must check before reading amount, weight or
            // limit.
            Log.w("Can't find key {0} in TDCreditDrawRule", key);
            return null;
        }
    }

}

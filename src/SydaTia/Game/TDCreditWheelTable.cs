/*
 * Loads the creditWheel config table from bytes and serves its rows by id. TDCreditWheel holds one
 * row; GetFieldHeadIndex maps header names to the column numbers 0 to 9 that ReadRow switches on.
 * TDCreditWheelTable.Parse drives a DataStreamReader row by row, keeps the first row for each id
 * in both a dictionary and an ordered list, and replaces all earlier contents on every call.
 */
using System;
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    public class TDCreditWheel
    {
        public TDCreditWheel(){}
        public void Reset()
        {
        }

    /// <summary>
    /// Numeric columns are held as EInt and handed out through an int cast; string columns such as
    /// checkMethod and wheelCount are kept exactly as read.
    /// </summary>
    EInt m_Id = 0;
    public int id{ get{ return (int)m_Id;}}

    string m_Tips;
    public string tips{ get{ return m_Tips;}}

    string m_Type;
    public string type{ get{ return m_Type;}}

    string m_DesIcon;
    public string desIcon{ get{ return m_DesIcon;}}

    string m_HandlerName;
    public string handlerName{ get{ return m_HandlerName;}}

    EInt m_Amount = 0;
    public int amount{ get{ return (int)m_Amount;}}

    EInt m_Weight = 0;
    public int weight{ get{ return (int)m_Weight;}}

    string m_CheckMethod;
    public string checkMethod{ get{ return m_CheckMethod;}}

    string m_WheelCount;
    public string wheelCount{ get{ return m_WheelCount;}}

    EInt m_RewardCount = 0;
    public int rewardCount{ get{ return (int)m_RewardCount;}}


        /// <summary>
        /// Reads fields of the current row until MoreFieldOnRow returns -1; filedIndex, built by
        /// Parse from GetFieldHeadIndex, turns each field position into the case number below, and
        /// a number that matches no case leaves every field unset by this method.
        /// </summary>
        public void ReadRow(DataStreamReader dataR, int[] filedIndex)
        {
            int field;
            while((field = dataR.MoreFieldOnRow()) != -1)
            {
                switch(filedIndex[field])
                {
                case 0: m_Id = dataR.ReadInt();break;
                case 1: m_Tips = dataR.ReadString();break;
                case 2: m_Type = dataR.ReadString();break;
                case 3: m_DesIcon = dataR.ReadString();break;
                case 4: m_HandlerName = dataR.ReadString();break;
                case 5: m_Amount = dataR.ReadInt();break;
                case 6: m_Weight = dataR.ReadInt();break;
                case 7: m_CheckMethod = dataR.ReadString();break;
                case 8: m_WheelCount = dataR.ReadString();break;
                case 9: m_RewardCount = dataR.ReadInt();break;
                }
            }
        }

        public static Dictionary<string, int> GetFieldHeadIndex()
        {
            // The capacity of 10 matches the ten headers, and each number here must stay equal to
            // its case label in ReadRow.
            Dictionary<string, int> ret = new Dictionary<string, int>(10);
            ret.Add("Id", 0);
            ret.Add("Tips", 1);
            ret.Add("Type", 2);
            ret.Add("DesIcon", 3);
            ret.Add("HandlerName", 4);
            ret.Add("Amount", 5);
            ret.Add("Weight", 6);
            ret.Add("CheckMethod", 7);
            ret.Add("WheelCount", 8);
            ret.Add("RewardCount", 9);
            return ret;
        }
    }

    public static class TDCreditWheelTable
    {
        /// <summary>
        /// Static initialization ties Parse to the name creditWheel; the two caches stay empty
        /// until Parse runs.
        /// </summary>
        static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "creditWheel");
        static Dictionary<int, TDCreditWheel> m_DataCache = new Dictionary<int, TDCreditWheel>();
        static List<TDCreditWheel> m_DataList = new List<TDCreditWheel>();

        static void CompleteRowAdd(TDCreditWheel tdData)
        {
        }

        public static TDTableMetaData metaData
        {
            get { return m_MetaData; }
        }

        public static void Parse(byte[] fileData)
        {
            // Clearing first makes each Parse or Reload a full replacement rather than a merge.
            m_DataCache.Clear();
            m_DataList.Clear();

            DataStreamReader dataR = new DataStreamReader(fileData);
            int rowCount = dataR.GetRowCount();
            int[] filedIndex = dataR.GetFieldIndex(TDCreditWheel.GetFieldHeadIndex());
            for(int i = 0; i < rowCount; ++i)
            {
                TDCreditWheel memberInstance = new TDCreditWheel();
                memberInstance.ReadRow(dataR, filedIndex);
                // The row is stored before Reset and CompleteRowAdd run, and the stored object is
                // this same instance, so anything they did would change the cached row; both
                // bodies are empty.
                OnAddRow(memberInstance);
                memberInstance.Reset();
                CompleteRowAdd(memberInstance);
            }
            Log.i("Parse Success TDCreditWheel");
        }

        static void OnAddRow(TDCreditWheel memberInstance)
        {
            int tempKey = memberInstance.id;
            // Duplicate ids are logged and dropped, so the first row wins and the list stays in
            // step with the dictionary; rows with ids 3, 5, 3 give count 2, holding the first 3
            // and the 5.
            if (m_DataCache.ContainsKey(tempKey))
            {
                Log.e("Invaild,  TDCreditWheelTable Id already exists {0}", tempKey);
                return;
            }
            m_DataCache.Add(tempKey, memberInstance);
            m_DataList.Add(memberInstance);
        }

        public static void Reload(byte[] fileData)
        {
            Parse(fileData);
        }

        public static int count
        {
            get { return m_DataCache.Count; }
        }

        public static List<TDCreditWheel> dataList
        {
            // Returns the live list in file order; changes made through it change the table
            // itself.
            get { return m_DataList; }
        }

        public static TDCreditWheel GetData(int key)
        {
            // A missing id logs a warning and yields null, so callers must check the result before
            // reading fields.
            if (m_DataCache.ContainsKey(key))
            {
                return m_DataCache[key];
            }
            Log.w("Can't find key {0} in TDCreditWheel", key);
            return null;
        }
    }

}

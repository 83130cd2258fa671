/*
 * Loads the creditTask table into TDCreditTask rows and looks them up by server mission id. Parse
 * reads every row through ReadRow and OnAddRow, which keeps the first row of each id in
 * m_DataCache and m_DataList; dataList gives them back in file order. InitTaskServerDict builds
 * m_ServerDict from that list, and GetTaskConf reads only that map, so InitTaskServerDict has to
 * run after each Parse. No lookup by id is offered; m_DataCache serves only the duplicate-id
 * check.
 */
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// One row of the creditTask table: a daily task. serverId is its server mission id before staging,
    /// title a language key taking the goal, type the CreditTaskType it counts.
    /// </summary>
    public class TDCreditTask
    {
    EInt m_Id = 0;
    public int id{ get{ return (int)m_Id;}}

    string m_ServerId;
    public string serverId{ get{ return m_ServerId;}}

    string m_Title;
    public string title{ get{ return m_Title;}}

    string m_Type;
    public string type{ get{ return m_Type;}}

    EInt m_Goal = 0;
    public int goal{ get{ return (int)m_Goal;}}

    EInt m_Pt = 0;
    public int pt{ get{ return (int)m_Pt;}}

    EInt m_CanDouble = 0;
    public int canDouble{ get{ return (int)m_CanDouble;}}

        /// <summary>
        /// Reads until MoreFieldOnRow gives -1. A row missing Goal, Pt or CanDouble keeps 0 there,
        /// and a missing string stays null.
        /// </summary>
        public void ReadRow(DataStreamReader dataR, int[] filedIndex)
        {
            int field;
            while((field = dataR.MoreFieldOnRow()) != -1)
            {
                switch(filedIndex[field])
                {
                case 0: m_Id = dataR.ReadInt();break;
                case 1: m_ServerId = dataR.ReadString();break;
                case 2: m_Title = dataR.ReadString();break;
                case 3: m_Type = dataR.ReadString();break;
                case 4: m_Goal = dataR.ReadInt();break;
                case 5: m_Pt = dataR.ReadInt();break;
                case 6: m_CanDouble = dataR.ReadInt();break;
                }
            }
        }

        /// <summary>
        /// The names are column headers and the numbers are the cases in ReadRow, so the two change
        /// together.
        /// </summary>
        public static Dictionary<string, int> GetFieldHeadIndex()
        {
            Dictionary<string, int> ret = new Dictionary<string, int>(7);
            ret.Add("Id", 0);
            ret.Add("ServerId", 1);
            ret.Add("Title", 2);
            ret.Add("Type", 3);
            ret.Add("Goal", 4);
            ret.Add("Pt", 5);
            ret.Add("CanDouble", 6);
            return ret;
        }
    }

    public static class TDCreditTaskTable
    {
        static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "creditTask");
        static Dictionary<int, TDCreditTask> m_DataCache = new Dictionary<int, TDCreditTask>();
        static List<TDCreditTask> m_DataList = new List<TDCreditTask>();
        /// <summary>
        /// Maps serverId to a row; only InitTaskServerDict rebuilds it.
        /// </summary>
        static Dictionary<string, TDCreditTask> m_ServerDict = new Dictionary<string, TDCreditTask>();

        public static TDTableMetaData metaData
        {
            get { return m_MetaData; }
        }

        public static void Parse(byte[] fileData)
        {
            m_DataCache.Clear();
            m_DataList.Clear();

            DataStreamReader dataR = new DataStreamReader(fileData);
            int rowCount = dataR.GetRowCount();
            int[] filedIndex = dataR.GetFieldIndex(TDCreditTask.GetFieldHeadIndex());
            for(int i = 0; i < rowCount; ++i)
            {
                TDCreditTask memberInstance = new TDCreditTask();
                memberInstance.ReadRow(dataR, filedIndex);
                OnAddRow(memberInstance);
            }
            Log.i("Parse Success TDCreditTask");
        }

        // On a duplicate id the first row wins.
        static void OnAddRow(TDCreditTask memberInstance)
        {
            int tempKey = memberInstance.id;
            // Example: ids 4, 7, 4 keep two rows; the later 4 is logged and never reaches
            // m_ServerDict.
            if (m_DataCache.ContainsKey(tempKey))
            {
                Log.e("Invaild,  TDCreditTaskTable Id already exists {0}", tempKey);
                return;
            }
            m_DataCache.Add(tempKey, memberInstance);
            m_DataList.Add(memberInstance);
        }

        /// <summary>
        /// Returns the table's own list; the next Parse empties and refills it in place.
        /// </summary>
        public static List<TDCreditTask> dataList
        {
            get { return m_DataList; }
        }

        // Maps server mission ids to rows; run after the table is loaded.
        public static void InitTaskServerDict()
        {
            m_ServerDict.Clear();
            foreach (TDCreditTask data in m_DataList)
            {
                // Rows with an empty serverId are skipped. When two rows share one, GetTaskConf
                // returns the earlier: rows 1 and 9 with serverId "t" give row 1.
                if (!string.IsNullOrEmpty(data.serverId) && !m_ServerDict.ContainsKey(data.serverId))
                {
                    m_ServerDict.Add(data.serverId, data);
                }
            }
        }

        // Null when no row has this id.
        public static TDCreditTask GetTaskConf(string id)
        {
            TDCreditTask data;
            // A null id throws ArgumentNullException from the dictionary; an unknown id gives
            // null.
            return m_ServerDict.TryGetValue(id, out data) ? data : null;
        }
    }

}

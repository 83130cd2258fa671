/*
 * Loads the creditJPTask table. Parse fills a cache by id and a list in file order. InitServerDict
 * indexes the list by server mission id so GetConfByServerId can map a server mission back to its
 * row. CreditJackpotData creates one CreditJPTaskData per row of dataList, and
 * CreditJPTaskData.MConf finds its row again by id in that list.
 */
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// One row of the creditJPTask table: a jackpot extra-chance task. limitType 1 needs an ad, 0 is
    /// claimed directly.
    /// </summary>
    public class TDCreditJPTask
    {
    EInt m_Id = 0;
    public int id{ get{ return (int)m_Id;}}

    /// <summary>
    /// Copied into CreditJPTaskData.portId. The MISSION_JACKPOT_CHANCE row starts completed, and
    /// the MISSION_JACKPOT_VIDEO_CHANCE row is the one m_ADTask returns.
    /// </summary>
    string m_ServerId;
    public string serverId{ get{ return m_ServerId;}}

    string m_Title;
    public string title{ get{ return m_Title;}}

    string m_Des;
    public string des{ get{ return m_Des;}}

    /// <summary>
    /// CreditJackpotData.UpdateInviteData compares the valid-invite count with goal only when goal
    /// is above 0.
    /// </summary>
    EInt m_Goal = 0;
    public int goal{ get{ return (int)m_Goal;}}

    /// <summary>
    /// Only 1 is tested for. Any other value is treated as a claim-once task, the same as 0.
    /// </summary>
    EInt m_LimitType = 0;
    public int limitType{ get{ return (int)m_LimitType;}}

        public void ReadRow(DataStreamReader dataR, int[] filedIndex)
        {
            int field;
            // Reads until MoreFieldOnRow returns -1. A column mapped to a number with no case sets
            // nothing, and absent fields keep 0 or null.
            while((field = dataR.MoreFieldOnRow()) != -1)
            {
                switch(filedIndex[field])
                {
                case 0: m_Id = dataR.ReadInt();break;
                case 1: m_ServerId = dataR.ReadString();break;
                case 2: m_Title = dataR.ReadString();break;
                case 3: m_Des = dataR.ReadString();break;
                case 4: m_Goal = dataR.ReadInt();break;
                case 5: m_LimitType = dataR.ReadInt();break;
                }
            }
        }

        public static Dictionary<string, int> GetFieldHeadIndex()
        {
            // Header names map to ReadRow's case labels, so adding a column needs an entry here
            // and a matching case.
            Dictionary<string, int> ret = new Dictionary<string, int>(6);
            ret.Add("Id", 0);
            ret.Add("ServerId", 1);
            ret.Add("Title", 2);
            ret.Add("Des", 3);
            ret.Add("Goal", 4);
            ret.Add("LimitType", 5);
            return ret;
        }
    }

    public static class TDCreditJPTaskTable
    {
        static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "creditJPTask");
        static Dictionary<int, TDCreditJPTask> m_DataCache = new Dictionary<int, TDCreditJPTask>();
        static List<TDCreditJPTask> m_DataList = new List<TDCreditJPTask>();
        /// <summary>
        /// Parse does not clear this index, so InitServerDict must run after each load, or server
        /// ids still resolve to the previous rows.
        /// </summary>
        static Dictionary<string, TDCreditJPTask> m_ServerDict = new Dictionary<string, TDCreditJPTask>();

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
            int[] filedIndex = dataR.GetFieldIndex(TDCreditJPTask.GetFieldHeadIndex());
            for(int i = 0; i < rowCount; ++i)
            {
                TDCreditJPTask memberInstance = new TDCreditJPTask();
                memberInstance.ReadRow(dataR, filedIndex);
                OnAddRow(memberInstance);
            }
            Log.i("Parse Success TDCreditJPTask");
        }

        // On a duplicate id the first row wins.
        static void OnAddRow(TDCreditJPTask memberInstance)
        {
            int tempKey = memberInstance.id;
            if (m_DataCache.ContainsKey(tempKey))
            {
                // The duplicate is kept out of both the cache and the list, so CreditJackpotData
                // never creates a second task for that id.
                Log.e("Invaild,  TDCreditJPTaskTable Id already exists {0}", tempKey);
                return;
            }
            m_DataCache.Add(tempKey, memberInstance);
            m_DataList.Add(memberInstance);
        }

        public static List<TDCreditJPTask> dataList
        {
            // Returns the live list. MConf searches it linearly by id on every access.
            get { return m_DataList; }
        }

        // Maps server mission ids to rows; run after the table is loaded.
        public static void InitServerDict()
        {
            m_ServerDict.Clear();
            foreach (TDCreditJPTask data in m_DataList)
            {
                // Rows with no serverId cannot be found by server id. For a repeated serverId, the
                // first row in file order is the one returned.
                if (!string.IsNullOrEmpty(data.serverId) && !m_ServerDict.ContainsKey(data.serverId))
                {
                    m_ServerDict.Add(data.serverId, data);
                }
            }
        }

        // Null when no row has this id.
        public static TDCreditJPTask GetConfByServerId(string id)
        {
            TDCreditJPTask data;
            // id must not be null, because Dictionary.TryGetValue throws on a null key.
            return m_ServerDict.TryGetValue(id, out data) ? data : null;
        }
    }

}

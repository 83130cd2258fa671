/*
 * Loads the creditSign table into TDCreditSign rows, kept by sign-in day id through GetData and by
 * server mission id through GetConfByServerId. Parse fills m_DataCache and m_DataList through
 * ReadRow and OnAddRow, keeping the first row of each id. InitServerDict then builds m_ServerDict
 * from m_DataList. Parse does not touch m_ServerDict, so InitServerDict must follow every Parse,
 * or the server-id lookup keeps rows from the earlier load.
 */
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// One row of the creditSign table. id is the sign-in day, from 1; coinsCount is shown until the
    /// server gives the bonus.
    /// </summary>
    public class TDCreditSign
    {
    EInt m_Id = 0;
    public int id{ get{ return (int)m_Id;}}

    string m_ServerID;
    public string serverID{ get{ return m_ServerID;}}

    EInt m_CoinsCount = 0;
    public int coinsCount{ get{ return (int)m_CoinsCount;}}

        /// <summary>
        /// Fields the row lacks keep their defaults: id 0, serverID null and coinsCount 0.
        /// </summary>
        public void ReadRow(DataStreamReader dataR, int[] filedIndex)
        {
            int field;
            while((field = dataR.MoreFieldOnRow()) != -1)
            {
                switch(filedIndex[field])
                {
                case 0: m_Id = dataR.ReadInt();break;
                case 1: m_ServerID = dataR.ReadString();break;
                case 2: m_CoinsCount = dataR.ReadInt();break;
                }
            }
        }

        public static Dictionary<string, int> GetFieldHeadIndex()
        {
            Dictionary<string, int> ret = new Dictionary<string, int>(3);
            ret.Add("Id", 0);
            ret.Add("ServerID", 1);
            ret.Add("CoinsCount", 2);
            return ret;
        }
    }

    public static class TDCreditSignTable
    {
        static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "creditSign");
        static Dictionary<int, TDCreditSign> m_DataCache = new Dictionary<int, TDCreditSign>();
        static List<TDCreditSign> m_DataList = new List<TDCreditSign>();
        /// <summary>
        /// Maps serverID to a row; it stays empty until InitServerDict runs.
        /// </summary>
        static Dictionary<string, TDCreditSign> m_ServerDict = new Dictionary<string, TDCreditSign>();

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
            int[] filedIndex = dataR.GetFieldIndex(TDCreditSign.GetFieldHeadIndex());
            for(int i = 0; i < rowCount; ++i)
            {
                TDCreditSign memberInstance = new TDCreditSign();
                memberInstance.ReadRow(dataR, filedIndex);
                OnAddRow(memberInstance);
            }
            Log.i("Parse Success TDCreditSign");
        }

        // On a duplicate id the first row wins.
        static void OnAddRow(TDCreditSign memberInstance)
        {
            int tempKey = memberInstance.id;
            // A second row for the same day is logged and dropped from both m_DataCache and
            // m_DataList, so it never reaches m_ServerDict either.
            if (m_DataCache.ContainsKey(tempKey))
            {
                Log.e("Invaild,  TDCreditSignTable Id already exists {0}", tempKey);
                return;
            }
            m_DataCache.Add(tempKey, memberInstance);
            m_DataList.Add(memberInstance);
        }

        // Null, after a warning, for a missing key.
        public static TDCreditSign GetData(int key)
        {
            // Example: with days 1 to 7 loaded, GetData(8) logs a warning and returns null.
            if (m_DataCache.ContainsKey(key))
            {
                return m_DataCache[key];
            }
            Log.w("Can't find key {0} in TDCreditSign", key);
            return null;
        }

        // Maps server mission ids to rows; run after the table is loaded.
        public static void InitServerDict()
        {
            m_ServerDict.Clear();
            foreach (TDCreditSign data in m_DataList)
            {
                // Rows without a serverID cannot be found by server id. Of rows sharing one, the
                // earlier in m_DataList wins.
                if (!string.IsNullOrEmpty(data.serverID) && !m_ServerDict.ContainsKey(data.serverID))
                {
                    m_ServerDict.Add(data.serverID, data);
                }
            }
        }

        // Null when no row has this id.
        public static TDCreditSign GetConfByServerId(string id)
        {
            TDCreditSign data;
            // A null id throws ArgumentNullException from Dictionary.TryGetValue. Before the first
            // InitServerDict, every id gives null.
            return m_ServerDict.TryGetValue(id, out data) ? data : null;
        }
    }

}

using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// One row of the creditNotificator table; title and msg are language keys.
    /// </summary>
    public class TDCreditNotificator
    {
    EInt m_Id = 0;
    public int id{ get{ return (int)m_Id;}}

    string m_Title;
    public string title{ get{ return m_Title;}}

    string m_Msg;
    public string msg{ get{ return m_Msg;}}

        public void ReadRow(DataStreamReader dataR, int[] filedIndex)
        {
            int field;
            while((field = dataR.MoreFieldOnRow()) != -1)
            {
                switch(filedIndex[field])
                {
                case 0: m_Id = dataR.ReadInt();break;
                case 1: m_Title = dataR.ReadString();break;
                case 2: m_Msg = dataR.ReadString();break;
                }
            }
        }

        public static Dictionary<string, int> GetFieldHeadIndex()
        {
            Dictionary<string, int> ret = new Dictionary<string, int>(3);
            ret.Add("Id", 0);
            ret.Add("Title", 1);
            ret.Add("Msg", 2);
            return ret;
        }
    }

    public static class TDCreditNotificatorTable
    {
        static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "creditNotificator");
        static Dictionary<int, TDCreditNotificator> m_DataCache = new Dictionary<int, TDCreditNotificator>();
        static List<TDCreditNotificator> m_DataList = new List<TDCreditNotificator>();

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
            int[] filedIndex = dataR.GetFieldIndex(TDCreditNotificator.GetFieldHeadIndex());
            for(int i = 0; i < rowCount; ++i)
            {
                TDCreditNotificator memberInstance = new TDCreditNotificator();
                memberInstance.ReadRow(dataR, filedIndex);
                OnAddRow(memberInstance);
            }
            Log.i("Parse Success TDCreditNotificator");
        }

        // On a duplicate id the first row wins.
        static void OnAddRow(TDCreditNotificator memberInstance)
        {
            int tempKey = memberInstance.id;
            if (m_DataCache.ContainsKey(tempKey))
            {
                Log.e("Invaild,  TDCreditNotificatorTable Id already exists {0}", tempKey);
                return;
            }
            m_DataCache.Add(tempKey, memberInstance);
            m_DataList.Add(memberInstance);
        }

        // A random row, or null for an empty table.
        public static TDCreditNotificator GetRandomData()
        {
            if (m_DataList.Count == 0)
            {
                return null;
            }
            return m_DataList[RandomHelper.Range(0, m_DataList.Count)];
        }
    }

}

using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// The creditConst table: one named number a row (columns Key, Value), e.g. DAILY_DRAW_LIMIT.
    /// </summary>
    public static class TDCreditConstTable
    {
        static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "creditConst");
        static List<KeyValuePair<string, int>> m_DataList = new List<KeyValuePair<string, int>>();
        static Dictionary<string, int> m_Const = new Dictionary<string, int>();

        public static TDTableMetaData metaData
        {
            get { return m_MetaData; }
        }

        public static void Parse(byte[] fileData)
        {
            m_DataList.Clear();

            DataStreamReader dataR = new DataStreamReader(fileData);
            int rowCount = dataR.GetRowCount();
            Dictionary<string, int> head = new Dictionary<string, int>(2);
            head.Add("Key", 0);
            head.Add("Value", 1);
            int[] filedIndex = dataR.GetFieldIndex(head);
            for (int i = 0; i < rowCount; ++i)
            {
                string key = null;
                int value = 0;
                int field;
                while ((field = dataR.MoreFieldOnRow()) != -1)
                {
                    switch (filedIndex[field])
                    {
                    case 0: key = dataR.ReadString();break;
                    case 1: value = dataR.ReadInt();break;
                    }
                }
                m_DataList.Add(new KeyValuePair<string, int>(key, value));
            }
            Log.i("Parse Success TDCreditConst");
        }

        // Builds the key lookup; the first row of a key wins. Run after the table is loaded.
        public static void InitConst()
        {
            m_Const.Clear();
            foreach (KeyValuePair<string, int> kv in m_DataList)
            {
                if (!string.IsNullOrEmpty(kv.Key) && !m_Const.ContainsKey(kv.Key))
                {
                    m_Const.Add(kv.Key, kv.Value);
                }
            }
        }

        // 0, after a warning, for a missing key.
        public static int GetKeyInt(string key)
        {
            int value;
            if (m_Const.TryGetValue(key, out value))
            {
                return value;
            }
            Log.w("Can't find key {0} in TDCreditConst", key);
            return 0;
        }
    }
}

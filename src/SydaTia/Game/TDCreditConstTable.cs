using System.Collections.Generic;
using System.Globalization;
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// The creditConst table: one named number a row (columns Key, Value), e.g. DAILY_DRAW_LIMIT.
    /// </summary>
    public static class TDCreditConstTable
    {
        static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "creditConst");
        static Dictionary<string, string> m_Rows = new Dictionary<string, string>();
        static Dictionary<string, int> m_Const = new Dictionary<string, int>();

        public static TDTableMetaData metaData
        {
            get { return m_MetaData; }
        }

        public static void Parse(byte[] fileData)
        {
            m_Rows = TDCreditLanguageTable.ReadKeyValues(fileData);
            Log.i("Parse Success TDCreditConst");
        }

        // Builds the key lookup; run after the table is loaded.
        public static void InitConst()
        {
            m_Const.Clear();
            foreach (KeyValuePair<string, string> kv in m_Rows)
            {
                m_Const.Add(kv.Key, int.Parse(kv.Value, CultureInfo.InvariantCulture));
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

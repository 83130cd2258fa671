/*
 * Loads the creditLanguage table into a key-to-text dictionary and looks texts up by key. Parse
 * swaps in the dictionary that ReadKeyValues builds, and GetFormat fills the text found by Get
 * with arguments.
 */
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// The creditLanguage table: text by key (columns Key, Value). A missing key gives the key itself.
    /// </summary>
    public static class TDCreditLanguageTable
    {
        static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "creditLanguage");
        static Dictionary<string, string> m_Texts = new Dictionary<string, string>();

        public static TDTableMetaData GetLanguageMetaData()
        {
            return m_MetaData;
        }

        public static void Parse(byte[] fileData)
        {
            // The whole dictionary is replaced, so texts from an earlier Parse are gone even when
            // the new table lacks them.
            m_Texts = ReadKeyValues(fileData);
            Log.i("Parse Success TDCreditLanguage");
        }

        // A Key, Value table (also TDCreditConstTable's) by key; the first row of a key wins.
        internal static Dictionary<string, string> ReadKeyValues(byte[] fileData)
        {
            var ret = new Dictionary<string, string>();
            DataStreamReader dataR = new DataStreamReader(fileData);
            int rowCount = dataR.GetRowCount();
            Dictionary<string, int> head = new Dictionary<string, int>(2);
            head.Add("Key", 0);
            head.Add("Value", 1);
            int[] filedIndex = dataR.GetFieldIndex(head);
            for (int i = 0; i < rowCount; ++i)
            {
                string key = null;
                // A row with a Key but no Value column maps to "", not null; a row whose key is
                // null or empty is dropped.
                string value = "";
                int field;
                while ((field = dataR.MoreFieldOnRow()) != -1)
                {
                    switch (filedIndex[field])
                    {
                    case 0: key = dataR.ReadString();break;
                    case 1: value = dataR.ReadString();break;
                    }
                }
                if (!string.IsNullOrEmpty(key) && !ret.ContainsKey(key))
                {
                    ret.Add(key, value);
                }
            }
            return ret;
        }

        public static string Get(string key)
        {
            string value;
            // A null key skips the lookup, logs a warning and returns null.
            if (key != null && m_Texts.TryGetValue(key, out value))
            {
                return value;
            }
            Log.w("Can't find key {0} in TDCreditLanguage", key);
            return key;
        }

        public static string GetFormat(string key, params object[] args)
        {
            // When the key is missing, the key itself becomes the format: GetFormat("Goal {0}", 5)
            // with no such key gives "Goal 5". A text with a placeholder index beyond args throws
            // FormatException.
            return string.Format(Get(key), args);
        }
    }
}

/*
 * Loads the Wheel table into TDWheel rows, kept by id and in file order. Parse clears both stores
 * and reads each row with TDWheel.ReadRow, using the columns from TDWheel.GetFieldHeadIndex.
 * OnAddRow stores a row only if its id is new and logs an error otherwise.
 */
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    public static class TDWheelTable
    {
        static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "Wheel");
        static Dictionary<int, TDWheel> m_DataCache = new Dictionary<int, TDWheel>();
        static List<TDWheel> m_DataList = new List<TDWheel>();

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
            int[] filedIndex = dataR.GetFieldIndex(TDWheel.GetFieldHeadIndex());
            for(int i = 0; i < rowCount; ++i)
            {
                TDWheel memberInstance = new TDWheel();
                memberInstance.ReadRow(dataR, filedIndex);
                OnAddRow(memberInstance);
            }
            Log.i("Parse Success TDWheel");
        }

        // On a duplicate id the first row wins.
        static void OnAddRow(TDWheel memberInstance)
        {
            // Both stores gain a row together or not at all, so count and dataList.Count stay
            // equal: ids 1, 1, 2 give count 2.
            int tempKey = memberInstance.id;
            if (m_DataCache.ContainsKey(tempKey))
            {
                Log.e("Invaild,  TDWheelTable Id already exists {0}", tempKey);
                return;
            }
            m_DataCache.Add(tempKey, memberInstance);
            m_DataList.Add(memberInstance);
        }

        public static int count
        {
            get { return m_DataCache.Count; }
        }

        /// <summary>
        /// Returns the same list Parse fills; a later Parse clears it in place.
        /// </summary>
        public static List<TDWheel> dataList
        {
            get { return m_DataList; }
        }

        // Null, after a warning, for a missing key.
        public static TDWheel GetData(int key)
        {
            if (m_DataCache.ContainsKey(key))
            {
                return m_DataCache[key];
            }
            Log.w("Can't find key {0} in TDWheel", key);
            return null;
        }
    }

}

/*
 * Loads the drawItem table: TDDrawItem holds one row, with amount read as a float and the other
 * numeric columns as integers, and TDDrawItemTable keeps every row by id and in file order. Parse
 * must run, through its metaData registration or directly, before GetData, count or dataList
 * return anything; each call discards what was loaded before.
 */
using System;
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    public class TDDrawItem
    {
        public TDDrawItem(){}
        public void Reset()
        {
        }

    EInt m_Id = 0;
    public int id{ get{ return (int)m_Id;}}

    string m_Type;
    public string type{ get{ return m_Type;}}

    string m_RwdIcon;
    public string rwdIcon{ get{ return m_RwdIcon;}}

    /// <summary>
    /// amount is the only float column here; it is held as EFloat and cast back to float on read,
    /// so fractional amounts keep their decimals.
    /// </summary>
    EFloat m_Amount = 0f;
    public float amount{ get{ return (float)m_Amount;}}

    EInt m_CanDouble = 0;
    public int canDouble{ get{ return (int)m_CanDouble;}}

    EInt m_Weight = 0;
    public int weight{ get{ return (int)m_Weight;}}

    EInt m_MaxDrawTime = 0;
    public int maxDrawTime{ get{ return (int)m_MaxDrawTime;}}

    string m_ShotTime;
    public string shotTime{ get{ return m_ShotTime;}}


        /// <summary>
        /// Field positions come from filedIndex, so ReadInt, ReadFloat or ReadString is chosen by
        /// the mapped column number; shotTime stays raw text.
        /// </summary>
        public void ReadRow(DataStreamReader dataR, int[] filedIndex)
        {
            int field;
            while((field = dataR.MoreFieldOnRow()) != -1)
            {
                switch(filedIndex[field])
                {
                case 0: m_Id = dataR.ReadInt();break;
                case 1: m_Type = dataR.ReadString();break;
                case 2: m_RwdIcon = dataR.ReadString();break;
                case 3: m_Amount = dataR.ReadFloat();break;
                case 4: m_CanDouble = dataR.ReadInt();break;
                case 5: m_Weight = dataR.ReadInt();break;
                case 6: m_MaxDrawTime = dataR.ReadInt();break;
                case 7: m_ShotTime = dataR.ReadString();break;
                }
            }
        }

        public static Dictionary<string, int> GetFieldHeadIndex()
        {
            // Eight headers, numbered 0 to 7; adding a column needs a new entry here and a
            // matching case in ReadRow.
            Dictionary<string, int> ret = new Dictionary<string, int>(8);
            ret.Add("Id", 0);
            ret.Add("Type", 1);
            ret.Add("RwdIcon", 2);
            ret.Add("Amount", 3);
            ret.Add("CanDouble", 4);
            ret.Add("Weight", 5);
            ret.Add("MaxDrawTime", 6);
            ret.Add("ShotTime", 7);
            return ret;
        }
    }

    public static class TDDrawItemTable
    {
        static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "drawItem");
        static Dictionary<int, TDDrawItem> m_DataCache = new Dictionary<int, TDDrawItem>();
        static List<TDDrawItem> m_DataList = new List<TDDrawItem>();

        static void CompleteRowAdd(TDDrawItem tdData)
        {
        }

        public static TDTableMetaData metaData
        {
            get { return m_MetaData; }
        }

        public static void Parse(byte[] fileData)
        {
            // Clearing both containers together keeps count and dataList consistent after a
            // reload.
            m_DataCache.Clear();
            m_DataList.Clear();

            DataStreamReader dataR = new DataStreamReader(fileData);
            int rowCount = dataR.GetRowCount();
            int[] filedIndex = dataR.GetFieldIndex(TDDrawItem.GetFieldHeadIndex());
            for(int i = 0; i < rowCount; ++i)
            {
                TDDrawItem memberInstance = new TDDrawItem();
                memberInstance.ReadRow(dataR, filedIndex);
                // OnAddRow stores the instance before Reset and CompleteRowAdd, both of which have
                // empty bodies.
                OnAddRow(memberInstance);
                memberInstance.Reset();
                CompleteRowAdd(memberInstance);
            }
            Log.i("Parse Success TDDrawItem");
        }

        static void OnAddRow(TDDrawItem memberInstance)
        {
            int tempKey = memberInstance.id;
            // Rows sharing an id are skipped after the first, with an error log; ids 1, 1, 2 yield
            // two entries.
            if (m_DataCache.ContainsKey(tempKey))
            {
                Log.e("Invaild,  TDDrawItemTable Id already exists {0}", tempKey);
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
            // count reads the dictionary, which after OnAddRow always holds the same number of
            // rows as the list.
            get { return m_DataCache.Count; }
        }

        public static List<TDDrawItem> dataList
        {
            // The list is shared, not copied; editing it edits the loaded table.
            get { return m_DataList; }
        }

        public static TDDrawItem GetData(int key)
        {
            if (m_DataCache.ContainsKey(key))
            {
                // An unknown key logs a warning and returns null.
                return m_DataCache[key];
            }
            Log.w("Can't find key {0} in TDDrawItem", key);
            return null;
        }
    }

}

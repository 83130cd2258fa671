/*
 * Loads the creditJackpotItem table into TDCreditJackpotItem rows and serves them by id, in file
 * order, and by the mission id in portId. Parse reads each row through ReadRow, with
 * GetFieldHeadIndex naming the columns. OnAddRow keeps the first row of each id in both
 * m_DataCache and m_DataList. InitServerDict then builds the portId map from m_DataList, so it has
 * to run after Parse. It must run again after any later Parse, since Parse leaves that map
 * untouched.
 */
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// One row of the creditJackpotItem table: a jackpot slot (id 0..7). type is a PropertyType name;
    /// portId the mission a Coin slot submits.
    /// </summary>
    public class TDCreditJackpotItem
    {
    EInt m_Id = 0;
    public int id{ get{ return (int)m_Id;}}

    string m_Type;
    public string type{ get{ return m_Type;}}

    string m_RwdIcon;
    public string rwdIcon{ get{ return m_RwdIcon;}}

    string m_Des;
    public string des{ get{ return m_Des;}}

    EFloat m_Amount = 0f;
    public float amount{ get{ return (float)m_Amount;}}

    EInt m_Weight = 0;
    public int weight{ get{ return (int)m_Weight;}}

    string m_PortId;
    public string portId{ get{ return m_PortId;}}

    EInt m_MaxDrawTime = 0;
    public int maxDrawTime{ get{ return (int)m_MaxDrawTime;}}

    string m_ShotTime;
    public string shotTime{ get{ return m_ShotTime;}}

        /// <summary>
        /// Reads fields until MoreFieldOnRow gives -1, and filedIndex turns the reader's field
        /// number into a case of GetFieldHeadIndex. A field the row lacks keeps its default, so a
        /// row without Id gets id 0 and a row without PortId gets a null portId.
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
                case 3: m_Des = dataR.ReadString();break;
                case 4: m_Amount = dataR.ReadFloat();break;
                case 5: m_Weight = dataR.ReadInt();break;
                case 6: m_PortId = dataR.ReadString();break;
                case 7: m_MaxDrawTime = dataR.ReadInt();break;
                case 8: m_ShotTime = dataR.ReadString();break;
                }
            }
        }

        /// <summary>
        /// The names are the column headers and the numbers are the cases of ReadRow, so the two
        /// lists must change together.
        /// </summary>
        public static Dictionary<string, int> GetFieldHeadIndex()
        {
            Dictionary<string, int> ret = new Dictionary<string, int>(9);
            ret.Add("Id", 0);
            ret.Add("Type", 1);
            ret.Add("RwdIcon", 2);
            ret.Add("Des", 3);
            ret.Add("Amount", 4);
            ret.Add("Weight", 5);
            ret.Add("PortId", 6);
            ret.Add("MaxDrawTime", 7);
            ret.Add("ShotTime", 8);
            return ret;
        }
    }

    public static class TDCreditJackpotItemTable
    {
        static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "creditJackpotItem");
        static Dictionary<int, TDCreditJackpotItem> m_DataCache = new Dictionary<int, TDCreditJackpotItem>();
        static List<TDCreditJackpotItem> m_DataList = new List<TDCreditJackpotItem>();
        /// <summary>
        /// Maps portId to a row; only InitServerDict fills it.
        /// </summary>
        static Dictionary<string, TDCreditJackpotItem> m_ServerDict = new Dictionary<string, TDCreditJackpotItem>();

        public static TDTableMetaData metaData
        {
            get { return m_MetaData; }
        }

        public static void Parse(byte[] fileData)
        {
            // Both stores are cleared together so they hold the same rows; m_ServerDict is not
            // cleared here and keeps the previous load's rows until InitServerDict runs.
            m_DataCache.Clear();
            m_DataList.Clear();

            DataStreamReader dataR = new DataStreamReader(fileData);
            int rowCount = dataR.GetRowCount();
            int[] filedIndex = dataR.GetFieldIndex(TDCreditJackpotItem.GetFieldHeadIndex());
            for(int i = 0; i < rowCount; ++i)
            {
                TDCreditJackpotItem memberInstance = new TDCreditJackpotItem();
                memberInstance.ReadRow(dataR, filedIndex);
                OnAddRow(memberInstance);
            }
            Log.i("Parse Success TDCreditJackpotItem");
        }

        // On a duplicate id the first row wins.
        static void OnAddRow(TDCreditJackpotItem memberInstance)
        {
            int tempKey = memberInstance.id;
            // Example: ids 3, 3, 5 leave the first 3 and the 5, so count is 2 and one error is
            // logged; the dropped row is missing from dataList too.
            if (m_DataCache.ContainsKey(tempKey))
            {
                Log.e("Invaild,  TDCreditJackpotItemTable Id already exists {0}", tempKey);
                return;
            }
            m_DataCache.Add(tempKey, memberInstance);
            m_DataList.Add(memberInstance);
        }

        /// <summary>
        /// m_DataCache and m_DataList gain rows together, so this equals dataList.Count.
        /// </summary>
        public static int count
        {
            get { return m_DataCache.Count; }
        }

        /// <summary>
        /// Returns the list the table itself fills, not a copy: the next Parse clears it in place,
        /// and changes made through it change the table.
        /// </summary>
        public static List<TDCreditJackpotItem> dataList
        {
            get { return m_DataList; }
        }

        // Null, after a warning, for a missing key.
        public static TDCreditJackpotItem GetData(int key)
        {
            if (m_DataCache.ContainsKey(key))
            {
                return m_DataCache[key];
            }
            Log.w("Can't find key {0} in TDCreditJackpotItem", key);
            return null;
        }

        public static bool IsContainsKey(int key)
        {
            return m_DataCache.ContainsKey(key);
        }

        // Maps mission ids (portId) to rows; run after the table is loaded.
        public static void InitServerDict()
        {
            m_ServerDict.Clear();
            foreach (TDCreditJackpotItem data in m_DataList)
            {
                // Rows with a null or empty portId are left out. When rows share a portId, the
                // earlier row in m_DataList wins: if rows 2 and 6 both have portId "m", "m" maps
                // to row 2.
                if (!string.IsNullOrEmpty(data.portId) && !m_ServerDict.ContainsKey(data.portId))
                {
                    m_ServerDict.Add(data.portId, data);
                }
            }
        }

        // Null when no row has this id.
        public static TDCreditJackpotItem GetConfByPortId(string id)
        {
            TDCreditJackpotItem data;
            // A null id throws ArgumentNullException from the dictionary rather than giving null.
            return m_ServerDict.TryGetValue(id, out data) ? data : null;
        }
    }

}

/*
 * Holds the creditWithdraw table in memory: each TDCreditWithdraw row carries an id, a cash text
 * and a needPt integer, filled through a header-to-column map. TDCreditWithdrawTable.Parse
 * rebuilds an id dictionary and a file-ordered list together from the given bytes, and GetData,
 * count and dataList read from them afterwards.
 */
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    public class TDCreditWithdraw
    {
        public TDCreditWithdraw(){}
        public void Reset()
        {
        }

    EInt m_Id = 0;
    public int id{ get{ return (int)m_Id;}}

    string m_Cash;
    public string cash{ get{ return m_Cash;}}

    EInt m_NeedPt = 0;
    public int needPt{ get{ return (int)m_NeedPt;}}


        /// <summary>
        /// Loops over the row's fields until MoreFieldOnRow gives -1, using filedIndex to turn each
        /// field position into one of the three cases; cash stays a string while needPt is read as
        /// an int.
        /// </summary>
        public void ReadRow(DataStreamReader dataR, int[] filedIndex)
        {
            int field;
            while((field = dataR.MoreFieldOnRow()) != -1)
            {
                switch(filedIndex[field])
                {
                case 0: m_Id = dataR.ReadInt();break;
                case 1: m_Cash = dataR.ReadString();break;
                case 2: m_NeedPt = dataR.ReadInt();break;
                }
            }
        }

        public static Dictionary<string, int> GetFieldHeadIndex()
        {
            // The three numbers must match the case labels in ReadRow; the header names here are
            // the ones passed to GetFieldIndex.
            Dictionary<string, int> ret = new Dictionary<string, int>(3);
            ret.Add("Id", 0);
            ret.Add("Cash", 1);
            ret.Add("NeedPt", 2);
            return ret;
        }
    }

    public static class TDCreditWithdrawTable
    {
        static TDTableMetaData m_MetaData = new TDTableMetaData(Parse, "creditWithdraw");
        static Dictionary<int, TDCreditWithdraw> m_DataCache = new Dictionary<int, TDCreditWithdraw>();
        static List<TDCreditWithdraw> m_DataList = new List<TDCreditWithdraw>();

        static void CompleteRowAdd(TDCreditWithdraw tdData)
        {
        }

        public static TDTableMetaData metaData
        {
            get { return m_MetaData; }
        }

        public static void Parse(byte[] fileData)
        {
            // Both caches are emptied before reading, so rows from an earlier load never survive a
            // Reload.
            m_DataCache.Clear();
            m_DataList.Clear();

            DataStreamReader dataR = new DataStreamReader(fileData);
            int rowCount = dataR.GetRowCount();
            int[] filedIndex = dataR.GetFieldIndex(TDCreditWithdraw.GetFieldHeadIndex());
            for(int i = 0; i < rowCount; ++i)
            {
                TDCreditWithdraw memberInstance = new TDCreditWithdraw();
                memberInstance.ReadRow(dataR, filedIndex);
                OnAddRow(memberInstance);
                memberInstance.Reset();
                CompleteRowAdd(memberInstance);
            }
            Log.i("Parse Success TDCreditWithdraw");
        }

        static void OnAddRow(TDCreditWithdraw memberInstance)
        {
            int tempKey = memberInstance.id;
            // A repeated id keeps the first row and logs an error; the later row is neither in the
            // dictionary nor in the list.
            if (m_DataCache.ContainsKey(tempKey))
            {
                Log.e("Invaild,  TDCreditWithdrawTable Id already exists {0}", tempKey);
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
            get { return m_DataCache.Count; }
        }

        /// <summary>
        /// Hands out the internal list itself, in file order, so callers should not add or remove
        /// entries.
        /// </summary>
        public static List<TDCreditWithdraw> dataList
        {
            get { return m_DataList; }
        }

        public static TDCreditWithdraw GetData(int key)
        {
            // Returns null with a warning for an unknown id instead of throwing.
            if (m_DataCache.ContainsKey(key))
            {
                return m_DataCache[key];
            }
            Log.w("Can't find key {0} in TDCreditWithdraw", key);
            return null;
        }
    }

}

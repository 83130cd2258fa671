/*
 * Keeps a use count per id in lstCash, which InitWithEmptyData seeds with 27 zeroed entries for
 * ids 0 to 26. SaveCashTimes adds one to a matching entry or appends a new entry at 1, and
 * GetCashTimes reads the count. ResetDailyData sets every count back to zero. Changes call
 * SetDataDirty, and each CashItemData attaches itself to the shared dirty recorder when it is
 * built.
 */
using Ixberex;
using System.Collections.Generic;

namespace SydaTia.Game
{
    public class CashData : DataDirtyHandler
    {
        public List<CashItemData> lstCash = new List<CashItemData>();


        public void InitWithEmptyData()
        {
            // This appends without clearing the list, so calling it on a filled list duplicates
            // ids. GameData calls it only on a newly created CashData.
            for (int i = 0; i < 27; i++)
            {
                CashItemData tTemp = new CashItemData
                {
                    id = i,
                    times = 0,
                };
                lstCash.Add(tTemp);
            }
            this.SetDataDirty();
        }


        public void SaveCashTimes(int id)
        {
            bool saveSuccess = false;
            if (lstCash != null)
            {
                // Every entry with the id is incremented. If none matches, the new entry starts at
                // 1.
                lstCash.ForEach(item =>
                {
                    if (item.id == id)
                    {
                        item.times++;
                        saveSuccess = true;
                    }
                });
                if (!saveSuccess)
                {
                    var temp = new CashItemData() { id = id };
                    temp.times++;
                    lstCash.Add(temp);
                }
            }
            SetDataDirty();
        }

        public int GetCashTimes(int id)
        {
            // -1 means "not found", because stored counts start at 0 and only go up. The last
            // matching entry wins. An unknown id such as 30 gets an entry {30, 0} appended, and 0
            // is returned.
            int times = -1;
            if (lstCash != null)
            {
                lstCash.ForEach(item =>
                {
                    if (item.id == id)
                    {
                        times = item.times;
                    }
                });
            }

            if (times == -1)
            {
                var temp = new CashItemData() { id = id };
                times = temp.times = 0;
                lstCash.Add(temp);

            }
            return times;
        }

        public void ResetDailyData()
        {
            if (lstCash != null)
            {
                lstCash.ForEach(item =>
                {
                    item.times = 0;

                });
            }
            SetDataDirty();
        }
    }

    public class CashItemData : IDataClass
    {
        public int id;
        public int times;
        public CashItemData()
        {
            SetDirtyRecorder(PlayerInfoMgr.dataDirtyRecorder);
        }
    }

}

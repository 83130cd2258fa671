/*
 * Holds the daily wheel activity state: join and chance counts, a play-time counter, the daily
 * cash count, the activity start stamp, and progress per task. The stamp is stored as the string
 * stampWheelActiveStr and cached as a long. OnDataLoadFinished or SetStampWheel must run before
 * GetStampWheel returns a real value. Task progress is keyed by id, and lookups create entries on
 * demand. ResetDailyData zeros progress and counters and gives back one wheel chance.
 */
using Ixberex;
using System.Collections.Generic;
using UnityEngine;

namespace SydaTia.Game
{
    public class WheelActData : DataDirtyHandler
    {
        public int wheelDailyJoinTimes;
        public int wheelDailyChance;
        public int dailyPlayTimeRecord;

        public string stampWheelActiveStr = "0";//活动起始时间  单位为ms
        public List<WheelTaskData> lstWheelTask = new List<WheelTaskData>();		//任务进度
        /// <summary>
        /// Cache of stampWheelActiveStr in milliseconds. It is 0 until OnDataLoadFinished parses
        /// the string or SetStampWheel sets both.
        /// </summary>
        long stampWheelActiveLong;

        public int dailyCashTimes;         // 当日兑换次数

        float m_LastSendEventTime;
        public void OnDataLoadFinished()
        {
		    // An empty stamp becomes "0" so long.Parse succeeds. A non-numeric string would still
		    // throw.
		    if (string.IsNullOrEmpty(stampWheelActiveStr))
		    {
                stampWheelActiveStr = "0";
		    }
            stampWheelActiveLong = long.Parse(stampWheelActiveStr);

            // Four tasks with ids 0 to 3 are seeded only when the list is missing. A loaded list
            // is kept as it is.
            if(lstWheelTask == null)
            {
                lstWheelTask = new List<WheelTaskData>();
                for (int i = 0; i < 4; i++)
                {
                    var tTemp = new WheelTaskData()
                    {
                        id = i,
                        curProgress = 0,
                    };
                    lstWheelTask.Add(tTemp);
                }
            }
            // The data is marked dirty on every load, even when nothing changed.
            SetDataDirty();
	    }


        public void AddDailyWheelChance(int value = 1)
        {
            // A negative value spends chances, and the result never goes below 0. Chance 1 with
            // value -3 gives -2, which is clamped to 0. OnAddDrawTimes is sent in both cases.
            wheelDailyChance += value;
            if (wheelDailyChance < 0)
            {
                wheelDailyChance = 0;
            }
            EventSystem.S.Send(EventID.OnAddDrawTimes);
            SetDataDirty();
        }

        public void AddDailyWheelDrawTimes()
        {
            wheelDailyJoinTimes++;
            SetDataDirty();
        }

	    public void SetStampWheel(long stamp)
	    {
		    stampWheelActiveLong = stamp;
		    stampWheelActiveStr = stamp.ToString();
		    SetDataDirty();
	    }

	    public long GetStampWheel()
	    {
		    return stampWheelActiveLong;
	    }

        public void AddGameTime()
        {
            // The counter goes up by one per call, and each call also sends OnWheelTaskUpdate.
            dailyPlayTimeRecord++;
            EventSystem.S.Send(CreditEventID.OnWheelTaskUpdate);
            SetDataDirty();
        }

        /// <summary>
        /// 保存轮盘任务进度
        /// </summary>
        /// <param name="id"></param>
        public void SaveWheelTaskProgress(int id)
        {
            // Every entry with the id is incremented. If none matches, a new entry starts at 1. If
            // the list is null, nothing is stored, but the data is still marked dirty.
            bool saveSuccess = false;
            if (lstWheelTask != null)
            {
                lstWheelTask.ForEach(item =>
                {
                    if(item.id == id)
                    {
                        item.curProgress++;
                        saveSuccess = true;
                    }
                });
                if (!saveSuccess)
                {
                    var temp = new WheelTaskData() { id = id };
                    temp.curProgress++;
                    lstWheelTask.Add(temp);
                }
            }
            SetDataDirty();
        }

        public int GetWheelTaskProgress(int id)
        {
            // -1 means "not found". The last matching entry wins. An unknown id gets an entry with
            // progress 0 appended, and 0 is returned.
            int getProgress = -1;
            if (lstWheelTask != null)
            {
                lstWheelTask.ForEach(item =>
                {
                    if (item.id == id)
                    {
                        getProgress = item.curProgress;
                    } 
                });
            }

            if (getProgress == -1)
            {
                var temp = new WheelTaskData() { id = id };
                getProgress = temp.curProgress = 0;
                lstWheelTask.Add(temp);

            }
            return getProgress;
        }

        public void ResetDailyData()
        {
            if (lstWheelTask != null)
            {
                lstWheelTask.ForEach(item =>
                {
                    item.curProgress = 0;
                    
                });
            }
            dailyCashTimes = 0;
            dailyPlayTimeRecord = 0;
            wheelDailyJoinTimes = 0;
            // Chance is reset to 1, not 0, so each day starts with one draw available.
            wheelDailyChance = 1;
            SetDataDirty();
        }

        public void AddDailyCashTimes()
        {
            dailyCashTimes++;
            SetDataDirty();
        }
    }

    public class WheelTaskData : IDataClass
    {
        public int id;
        public int curProgress;
        public WheelTaskData()
        {
            SetDirtyRecorder(PlayerInfoMgr.dataDirtyRecorder);
        }
    }

}

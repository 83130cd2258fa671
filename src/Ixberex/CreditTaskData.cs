using System.Collections.Generic;
using SydaTia.Game;

namespace Ixberex
{
    /// <summary>
    /// Today's daily tasks, one recorder per TDCreditTask row, and whether the all-done bonus was taken.
    /// </summary>
    public class CreditTaskData
    {
        public bool isTotalReward;
        public List<CreditTaskRecorder> lstRecorders = new List<CreditTaskRecorder>();

        Dictionary<int, CreditTaskRecorder> m_Map;

        // Adds a recorder for every task row that has none yet.
        public void StartTasks()
        {
            CreditRecordMap.Sync(ref m_Map, lstRecorders, x => x.id, TDCreditTaskTable.dataList, c => c.id,
                c => new CreditTaskRecorder(c.id, c.serverId, c.type, c.title, c.goal, c.pt));
        }

        // Keyed by TDCreditTask.id.
        public Dictionary<int, CreditTaskRecorder> GetDailyMap()
        {
            if (m_Map == null)
            {
                m_Map = new Dictionary<int, CreditTaskRecorder>();
                foreach (var recorder in lstRecorders)
                {
                    m_Map[recorder.id] = recorder;
                }
            }
            return m_Map;
        }

        public int GetTaskCompleteCount()
        {
            return lstRecorders.FindAll(r => r.completed).Count;
        }

        public bool IsTasksAllComplete()
        {
            return lstRecorders.Count > 0 && GetTaskCompleteCount() == lstRecorders.Count;
        }

        public void ResetDaily()
        {
            isTotalReward = false;
            lstRecorders.Clear();
            m_Map = null;
            StartTasks();
        }

        // A task finished by this check may complete a "finish N tasks" task.
        public void Check(string type, CreditLocalData data)
        {
            int done = GetTaskCompleteCount();
            foreach (var recorder in lstRecorders)
            {
                recorder.Check(type, data, true);
            }
            string countType = nameof(CreditTaskType.CheckTaskCount);
            if (type != countType && GetTaskCompleteCount() != done)
            {
                Check(countType, data);
            }
        }
    }
}

using System.Collections.Generic;
using SydaTia.Game;

namespace Ixberex
{
    /// <summary>
    /// Lifetime achievements, one recorder per TDCreditAchievement row; never reset.
    /// </summary>
    public class CreditAchievementData
    {
        public List<CreditTaskRecorder> lstRecorders = new List<CreditTaskRecorder>();

        Dictionary<int, CreditTaskRecorder> m_Map;

        // Keyed by TDCreditAchievement.id; rows without a recorder get one.
        public Dictionary<int, CreditTaskRecorder> GetAchieveMap()
        {
            if (m_Map == null)
            {
                m_Map = new Dictionary<int, CreditTaskRecorder>();
                foreach (var recorder in lstRecorders)
                {
                    m_Map[recorder.id] = recorder;
                }
            }
            foreach (var conf in TDCreditAchievementTable.dataList)
            {
                if (!m_Map.ContainsKey(conf.id))
                {
                    var recorder = new CreditTaskRecorder(conf.id, conf.serverId, conf.type, conf.title, conf.goal, conf.pt);
                    lstRecorders.Add(recorder);
                    m_Map[conf.id] = recorder;
                }
            }
            return m_Map;
        }

        public CreditTaskRecorder GetAchieveRecorder(int id)
        {
            CreditTaskRecorder recorder;
            return GetAchieveMap().TryGetValue(id, out recorder) ? recorder : null;
        }

        // Achievements the server has records of are done and paid.
        public void UpdateNetData(List<CreditHttpPortData.Mission_Submit.Record> records)
        {
            if (records == null)
            {
                return;
            }
            foreach (var record in records)
            {
                var conf = TDCreditAchievementTable.GetAchievementConf(CreditUtils.GetOriginMissionId(record.mission_id));
                var recorder = conf != null ? GetAchieveRecorder(conf.id) : null;
                if (recorder != null)
                {
                    recorder.current = recorder.goal;
                    recorder.completed = true;
                    recorder.rewarded = true;
                }
            }
        }

        public void Check(string type, CreditLocalData data)
        {
            foreach (var recorder in GetAchieveMap().Values)
            {
                recorder.Check(type, data, false);
            }
        }
    }
}

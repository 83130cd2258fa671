/*
 * Tracks progress for each achievement row in lstRecorders and finds it by id through a map that
 * every GetAchieveMap call passes by ref, with the list and the achievement table, to
 * CreditRecordMap.Sync. Server mission records are traced back to their achievement row through
 * CreditUtils.GetOriginMissionId and mark it finished and paid, while local events re-run every
 * recorder's Check for the event's type.
 */
using System.Collections.Generic;
using SydaTia.Game;

namespace Ixberex
{
    /// <summary>
    /// Lifetime achievements, one recorder per TDCreditAchievement row; never reset.
    /// </summary>
    public class CreditAchievementData
    {
        /// <summary>
        /// This public list is the saved state; m_Map is only a lookup over it.
        /// </summary>
        public List<CreditTaskRecorder> lstRecorders = new List<CreditTaskRecorder>();

        Dictionary<int, CreditTaskRecorder> m_Map;

        // Keyed by TDCreditAchievement.id; rows without a recorder get one.
        public Dictionary<int, CreditTaskRecorder> GetAchieveMap()
        {
            return CreditRecordMap.Sync(ref m_Map, lstRecorders, x => x.id, TDCreditAchievementTable.dataList, c => c.id,
                c => new CreditTaskRecorder(c.id, c.serverId, c.type, c.title, c.goal, c.pt));
        }

        public CreditTaskRecorder GetAchieveRecorder(int id)
        {
            CreditTaskRecorder recorder;
            return GetAchieveMap().TryGetValue(id, out recorder) ? recorder : null;
        }

        // Achievements the server has records of are done and paid.
        public void UpdateNetData(List<CreditHttpPortData.Mission_Submit.Record> records)
        {
            foreach (var record in records)
            {
                var conf = TDCreditAchievementTable.GetAchievementConf(CreditUtils.GetOriginMissionId(record.mission_id));
                if (conf != null)
                {
                    var recorder = GetAchieveRecorder(conf.id);
                    // Progress is pinned to the goal so the server's record outranks any local
                    // count; records whose origin id matches no achievement row are skipped.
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

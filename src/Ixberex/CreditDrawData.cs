using System.Collections.Generic;
using SydaTia.Game;

namespace Ixberex
{
    /// <summary>
    /// Egg draws left today and what each draw rule has given today.
    /// </summary>
    public class CreditDrawData
    {
        public int dailyCount;
        public int dailyBreakCount;
        // Keyed by the rule's row index.
        public Dictionary<string, CreditDrawRecord> dictRecords = new Dictionary<string, CreditDrawRecord>();

        public void ResetDaily()
        {
            dailyCount = TDCreditConstTable.GetKeyInt(CreditDefine.DAILY_DRAW_LIMIT);
            dailyBreakCount = TDCreditConstTable.GetKeyInt(CreditDefine.DAILY_BREAK_DRAW_LIMIT);
            dictRecords.Clear();
        }

        // Uses up one of today's draws.
        public void AddDailyCount()
        {
            if (dailyCount > 0)
            {
                dailyCount--;
            }
        }

        public CreditDrawRecord GetRecord(int ruleIndex)
        {
            CreditDrawRecord record;
            return dictRecords.TryGetValue(ruleIndex.ToString(), out record) ? record : null;
        }

        // Counts a draw of the rule; a rule with a limit (0 = none) stops at it.
        public void AddDrawRecord(int ruleIndex)
        {
            var record = GetRecord(ruleIndex);
            if (record == null)
            {
                record = new CreditDrawRecord();
                dictRecords[ruleIndex.ToString()] = record;
            }
            record.count++;
            int limit = TDCreditDrawRuleTable.dataList[ruleIndex].limit;
            record.limited = limit > 0 && record.count >= limit;
        }
    }
}

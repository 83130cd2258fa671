using System.Collections.Generic;

namespace Ixberex
{
    /// <summary>
    /// The withdraw options and rate from the server, and the withdrawals made.
    /// </summary>
    public class CreditWithdrawData
    {
        // Coins per yuan.
        public double todayRatio = 10000;
        public List<CreditWithdrawItemData> lstItems = new List<CreditWithdrawItemData>();

        public void UpdateNetData(double rate, CreditHttpPortData.Get_Withdraw_Info.SubData info)
        {
            if (rate > 0)
            {
                todayRatio = rate;
            }
            lstItems.Clear();
            foreach (var item in info.items)
            {
                lstItems.Add(new CreditWithdrawItemData() { missionId = item.mission_id, cash = item.cash, needPt = item.points, limit = item.limit, close = item.close });
            }
            EventSystem.S.Send(CreditEventID.OnCreditWithdrawInfoFetched);
        }

        // A withdrawal went through: the option has one use fewer.
        public void AddRecord(string missionId)
        {
            var item = lstItems.Find(x => x.missionId == missionId);
            if (item != null && item.limit > 0)
            {
                item.limit--;
                item.close = item.limit == 0;
            }
        }
    }
}

using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// One "more chances" task of the jackpot. limitType 1: watch an ad (at most AD_DAILY_LIMIT a day,
    /// one per AD_INTERVAL) for a draw chance; otherwise a chance claimed once: the daily one every day,
    /// the others once enough invited friends are valid (goal).
    /// </summary>
    public class CreditJPTaskData
    {
        internal const int AD_DAILY_LIMIT = 10;

        public int id;
        // Rows move on to the next task by raising this (CreditMoreChanceItemBase).
        public int m_Taskid;
        public string portId;
        public string m_title;
        public string m_Des;
        public int limitType;
        public int goal;
        public int current;
        public bool completed;
        public bool rewarded;
        public CreditJPTaskHandler handler = new CreditJPTaskHandler();

        public TDCreditJPTask MConf => TDCreditJPTaskTable.dataList.Find(x => x.id == id);

        public bool hasChance => limitType != 1 || current < AD_DAILY_LIMIT;

        public CreditJPTaskData()
        {
        }

        public CreditJPTaskData(TDCreditJPTask conf)
        {
            id = m_Taskid = conf.id;
            portId = conf.serverId;
            m_title = conf.title;
            m_Des = conf.des;
            limitType = conf.limitType;
            goal = conf.goal;
            completed = portId == CreditDefine.MISSION_JACKPOT_CHANCE;
        }

        // The server's mission name.
        public void UpdateDes(string serverName)
        {
            m_Des = serverName;
        }

        // CreditMgr submits "act_" ids unchanged; the reward comes with OnJackPotActDone.
        public void RequestReward()
        {
            EventSystem.S.Send(CreditEventID.OnCreditTaskRewardGet, portId);
        }

        // One more draw chance.
        public void GetReward()
        {
            if (limitType == 1)
            {
                current++;
                handler.StartWait();
            }
            else
            {
                rewarded = true;
            }
            DataClassHandler<CreditJackpotData>.data.AddDrawChance(1);
        }
    }
}

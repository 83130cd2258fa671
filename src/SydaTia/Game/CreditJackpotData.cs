using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// The jackpot: chips won, draw chances, how often each item was won, the "more chances" tasks and
    /// the prizes. Saved as JSON by DataClassHandler&lt;CreditJackpotData&gt;; items, tasks and prizes
    /// are added from their tables on first use.
    /// </summary>
    public class CreditJackpotData : IDataClass
    {
        public double m_PhoneChip;
        public double m_SuperPhoneChip;
        // Phone chips of both kinds, less those spent on phones.
        public double m_TotalPhoneChip;
        public double m_TotalCoinsChip;
        // Draw chances left.
        public int m_CurrentDrawCount;
        // Draws made in all.
        public int m_CurrentDrawnCount;

        public List<CreditJPDrawItemData> lstDrawItems = new List<CreditJPDrawItemData>();
        public List<CreditJPTaskData> lstTasks = new List<CreditJPTaskData>();
        public List<CreditJPPrizeData> lstPrizes = new List<CreditJPPrizeData>();

        Dictionary<int, CreditJPDrawItemData> m_DrawItems;
        Dictionary<int, CreditJPTaskData> m_Tasks;
        Dictionary<int, CreditJPPrizeData> m_Prizes;

        public void AddPhoneChips(double count)
        {
            m_PhoneChip += count;
            m_TotalPhoneChip += count;
            OnValueChanged();
        }

        public void AddSuperPhoneChips(double count)
        {
            m_SuperPhoneChip += count;
            m_TotalPhoneChip += count;
            OnValueChanged();
        }

        public void AddCoinBagPiece(double count)
        {
            m_TotalCoinsChip += count;
            OnValueChanged();
        }

        void OnValueChanged()
        {
            SetDataDirty();
            EventSystem.S.Send(CreditEventID.OnActValueChanged);
        }

        public void AddDrawnCount(int count)
        {
            m_CurrentDrawnCount += count;
            SetDataDirty();
        }

        public void AddDrawChance(int count)
        {
            m_CurrentDrawCount += count;
            OnValueChanged();
        }

        // Takes one draw chance away.
        public void SubCurrentDrawCount()
        {
            if (m_CurrentDrawCount > 0)
            {
                m_CurrentDrawCount--;
            }
            OnValueChanged();
        }

        // Keyed by TDCreditJackpotItem.id.
        public Dictionary<int, CreditJPDrawItemData> GetDrawItemData()
        {
            return CreditRecordMap.Sync(ref m_DrawItems, lstDrawItems, x => x.id, TDCreditJackpotItemTable.dataList, c => c.id,
                c => new CreditJPDrawItemData() { id = c.id, maxDrawTime = c.maxDrawTime, shotTime = c.shotTime });
        }

        public CreditJPDrawItemData GetSingleDrawItemData(int id)
        {
            CreditJPDrawItemData item;
            return GetDrawItemData().TryGetValue(id, out item) ? item : null;
        }

        // Keyed by TDCreditJPTask.id.
        public Dictionary<int, CreditJPTaskData> GetCreditJPTaskDatas()
        {
            return CreditRecordMap.Sync(ref m_Tasks, lstTasks, x => x.id, TDCreditJPTaskTable.dataList, c => c.id, c => new CreditJPTaskData(c));
        }

        // The ad-gated task.
        public CreditJPTaskData m_ADTask
        {
            get
            {
                foreach (var task in GetCreditJPTaskDatas().Values)
                {
                    if (task.portId == CreditDefine.MISSION_JACKPOT_VIDEO_CHANCE)
                    {
                        return task;
                    }
                }
                return null;
            }
        }

        // Keyed by TDCreditPrize.id.
        public Dictionary<int, CreditJPPrizeData> GetCreditJPPrizeDatas()
        {
            return CreditRecordMap.Sync(ref m_Prizes, lstPrizes, x => x.id, TDCreditPrizeTable.dataList, c => c.id, c => new CreditJPPrizeData(c));
        }

        // Invite tasks are done once enough invited friends are valid.
        public void UpdateInviteData(CreditHttpPortData.Get_Invitation_Record.DataReceive reply)
        {
            foreach (var task in GetCreditJPTaskDatas().Values)
            {
                if (task.limitType != 1 && task.portId != CreditDefine.MISSION_JACKPOT_CHANCE && task.goal > 0)
                {
                    task.current = reply.data.valid;
                    task.completed = task.current >= task.goal;
                }
            }
            SetDataDirty();
        }

        // The daily tasks (ad and daily chance) start over.
        public void ResetDailyParams()
        {
            foreach (var task in GetCreditJPTaskDatas().Values)
            {
                if (task.limitType == 1 || task.portId == CreditDefine.MISSION_JACKPOT_CHANCE)
                {
                    task.current = 0;
                    task.rewarded = false;
                    task.handler.m_NextTime = 0;
                }
            }
            SetDataDirty();
        }
    }
}

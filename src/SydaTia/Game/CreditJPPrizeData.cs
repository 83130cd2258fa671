using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// A jackpot prize bought with 10 chips: 1 = phone (phone chips), 2 = coin bag (coin chips).
    /// </summary>
    public class CreditJPPrizeData
    {
        const double CHIPS_NEED = 10;

        public int id;
        public string portId;

        public CreditJPPrizeData()
        {
        }

        public CreditJPPrizeData(TDCreditPrize conf)
        {
            id = conf.id;
            portId = conf.portId;
        }

        // Submits the prize's mission when there are enough chips.
        public bool RequestAward(double chipTotal)
        {
            if (chipTotal < CHIPS_NEED)
            {
                FloatMessage.S.ShowMsg("碎片不足");
                return false;
            }
            EventSystem.S.Send(CreditEventID.OnCreditTaskRewardGet, portId);
            return true;
        }

        // The coin bag's chips are spent here (the phone's when requested).
        public void GetReward()
        {
            var data = DataClassHandler<CreditJackpotData>.data;
            if (id == 2)
            {
                data.m_TotalCoinsChip -= CHIPS_NEED;
            }
            data.SetDataDirty();
            EventSystem.S.Send(CreditEventID.OnActValueChanged);
        }
    }
}

using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// How often one jackpot item has been won. maxDrawTime caps it (0 = no cap); shotTime lists the
    /// drawn counts ("3|10") at which the item is given without a roll.
    /// </summary>
    public class CreditJPDrawItemData
    {
        public int id;
        public int m_DrawNum;
        public int maxDrawTime;
        public string shotTime = "";

        public bool CheckIsMax()
        {
            return maxDrawTime > 0 && m_DrawNum >= maxDrawTime;
        }

        public bool CheckIsShotTime(int drawnCount)
        {
            return System.Array.IndexOf((shotTime ?? "").Split('|'), drawnCount.ToString()) >= 0;
        }

        public void AddOneTime()
        {
            m_DrawNum++;
            DataClassHandler<CreditJackpotData>.data.SetDataDirty();
        }
    }
}

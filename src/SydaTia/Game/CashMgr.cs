/*
 * Picks the first cash entry the player may still claim: it walks TDCashTable from index 0 to
 * count-1 and returns the first row whose recorded claim count is below its limit and whose
 * tarCoin the current point balance exceeds, or null when none fits.
 */
using SydaTia.Game;
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class CashMgr : TSingleton<CashMgr>
    {
        private int m_CurCashCount
        {
            // int.Parse throws if strPt is not an integer string.
            get { return int.Parse(DataClassHandler<CreditLocalData>.data.strPt); }
        }

        public TDCash GetTarCashInfo()
        {
            for (int i = 0; i < TDCashTable.count; i++)
            {
                if (DataClassHandler<GameData>.data.cashData.GetCashTimes(TDCashTable.GetData(i).id) < TDCashTable.GetData(i).limit &&
                    m_CurCashCount > TDCashTable.GetData(i).tarCoin)
                {
                    return TDCashTable.GetData(i);
                }
            }
            return null;
        }
    }
}

/*
 * Chooses a jackpot item id by combining saved per-item progress with weighted random selection
 * over TDCreditJackpotItemTable. Items whose saved data reports CheckIsMax are left out of the
 * draw. An item whose CheckIsShotTime matches the current drawn count is returned at once, without
 * rolling. Only the remaining items get running-total weights paired with their ids.
 */
using SydaTia.Game;
using System.Collections.Generic;

namespace Ixberex
{

    public class CreditJackpotMgr : TSingleton<CreditJackpotMgr>
    {
        CreditJackpotData m_saveData;

        public int GetRandomDrawId()
        {
            // -1 marks that no item has been picked yet.
            int target = -1;
            if (m_saveData == null)
            {
                m_saveData = DataClassHandler<CreditJackpotData>.data;
            }

            int weightCounter = 0;

            List<int> lstWeights = new List<int>();
            List<int> lstIds = new List<int>();
            for (int i = 0; i < TDCreditJackpotItemTable.count; i++)
            {
                var data = TDCreditJackpotItemTable.dataList[i];
                if (m_saveData.GetDrawItemData().ContainsKey(data.id))
                {
                    var saveData = m_saveData.GetDrawItemData()[data.id];
                    if(saveData.CheckIsMax())
                    {
                        continue;
                    }
                    if(saveData.CheckIsShotTime(m_saveData.m_CurrentDrawnCount))
                    {
                        return saveData.id;
                    }
                }

                weightCounter += data.weight;
                lstWeights.Add(weightCounter);
                lstIds.Add(data.id);
            }

            // With no eligible items the roll is 0 and the loop below finds nothing, so target
            // stays -1.
            int random = lstWeights.Count > 0 ? RandomHelper.Range(0, lstWeights[lstWeights.Count - 1]) : 0;

            for (int i = 0; i < lstWeights.Count; i++)
            {
                if (random < lstWeights[i])
                {
                    target = lstIds[i];
                    break;
                }
            }

            // As a fallback, the first Coin-type row in table order is returned; if the table has
            // none, -1 goes back to the caller.
            if(target < 0 || !TDCreditJackpotItemTable.IsContainsKey(target))
            {
                Log.e("error，没有找到奖励id，这边处理为返回某项金币奖励对应的id");
                for (int i = 0; i < TDCreditJackpotItemTable.count; i++)
                {
                    if(TDCreditJackpotItemTable.dataList[i].type == PropertyType.Coin.ToString()){
                        target = TDCreditJackpotItemTable.dataList[i].id;
                        break;
                    }
                }

            }

            return target;
        }
    }

}

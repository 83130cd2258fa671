/*
 * Picks a draw-rule row by weighted random choice and records the draw in the local credit data.
 * It also pays out draw and egg-break rewards. GetRandomTarId builds a running-total weight list
 * from TDCreditDrawRuleTable once and reuses it for every later draw. GetDrawReward then reports
 * the chosen row's amount to the server and broadcasts completion events.
 */
using SydaTia.Game;
using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{

    public class CreditDrawMgr : TSingleton<CreditDrawMgr>
    {
        /// <summary>
        /// Running totals of row weights, built on first use and not rebuilt afterwards; for
        /// weights 3, 5, 2 it holds 3, 8, 10.
        /// </summary>
        List<int> m_LstWeights;

        public void Init()
        {
        }

        public int GetRandomTarId()
        {
            if (m_LstWeights == null)
            {
                int weightCounter = 0;
                m_LstWeights = new List<int>();
                for (int i = 0; i < TDCreditDrawRuleTable.count; i++)
                {
                    weightCounter += TDCreditDrawRuleTable.dataList[i].weight;
                    m_LstWeights.Add(weightCounter);
                }
            }

            int random = RandomHelper.Range(0, m_LstWeights[m_LstWeights.Count - 1]);

            for (int i = 0; i < m_LstWeights.Count; i++)
            {
                // The first running total above the roll wins: with totals 3, 8, 10 a roll of 4
                // selects index 1. The row index itself is recorded and returned, and a limited
                // record makes the method roll again.
                if (random < m_LstWeights[i])
                {
                    var record = DataClassHandler<CreditLocalData>.data.drawData.GetRecord(i);
                    if (record == null || !record.limited)
                    {
                        DataClassHandler<CreditLocalData>.data.drawData.AddDrawRecord(i);
                        return i;
                    }
                    else if (record.limited)
                    {
                        return GetRandomTarId();
                    }
                }
            }
            // Reached only if the roll is not below any running total.
            return 0;
        }

        public void GetDrawReward(int id)
        {
            var data = TDCreditDrawRuleTable.GetData(id);
            if (data == null) return;

            DataClassHandler<CreditLocalData>.data.drawData.AddDailyCount();
            CreditServerMgr.S.MissionSubmit(CreditUtils.GetStagedMissionId(CreditDefine.MISSION_EGG), data.amount);
            EventSystem.S.Send(CreditEventID.OnDrawComplete);
            EventSystem.S.Send(CreditEventID.OnCreditTaskTrigger, CreditTaskType.CheckDrawCount);
        }

        public int GetBreakReward()
        {
            int productionIndex = CreditRemoteConfMgr.S.coinDampingHandler.coinDampingLvl;
            int fund = 0;
            int[] productions = CreditDefine.CREDIT_BREAK_EGG_REWARD;
            // Levels past the end of the reward array reuse its last entry, so with 4 entries
            // level 6 reads index 3.
            if (productionIndex > productions.Length - 1)
            {
                fund = productions[productions.Length - 1];
            }
            else
            {
                fund = productions[productionIndex];
            }

            // This is the integer overload of Unity's Random.Range, so the result is at least half
            // the base amount and below the amount itself.
            return UnityEngine.Random.Range(fund/2, fund);

        }
    }

}

/*
 * Chooses which wheel reward id a spin lands on. The first call on a device always returns 4 and
 * sets a PlayerPrefs flag so it happens once. After that it keeps TDWheelTable rows whose
 * needTimes the daily join count has reached, draws a weighted random number, and walks the
 * weights to pick an id. Picking id 4 also counts a daily cash hit and may be swapped for 5; 0 is
 * returned when no row is eligible or the walk finds none.
 */
using System;
using System.Collections.Generic;
using SydaTia.Game;
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class WheelMgr : TSingleton<WheelMgr>
    {
        public void Init()
        {
        }

        /// <summary>
        /// 随机出目标物品的id下标
        /// </summary>
        public int GetTarRewards()
        {
            #region 前期首次模拟必须获取目标物品的逻辑
            if (!PlayerPrefs.HasKey("First_play_wheel_Act"))
            {
                PlayerPrefs.SetInt("First_play_wheel_Act",1);
                // This early return skips the cash check and does not count a daily cash hit.
                return 4;
            }
            #endregion
            
            var lstIds = new List<int>();
            for (int i = 0; i < TDWheelTable.count; i++)
            {
                // Eligibility grows with wheelDailyJoinTimes, so rows with higher needTimes join
                // the pool later in the day.
                if (DataClassHandler<GameData>.data.wheelActData.wheelDailyJoinTimes >= TDWheelTable.dataList[i].needTimes)
                {
                    lstIds.Add(TDWheelTable.dataList[i].id);
                }
            }
            
            if (lstIds.Count<1)
            {
                Log.e("WheelTable Error");
                return 0;
            }

            int total = 0;
            for (int i = 0; i < lstIds.Count; i++)
            {
                total += TDWheelTable.GetData(lstIds[i]).weight;
            }
            // Weights 10, 30, 60 give total 100; a draw of 35 passes the first row (35 > 10,
            // leaving 25) and picks the second (25 <= 30).
            int rand = RandomHelper.Range(1, total+1);
            
            for (int i = 0; i < lstIds.Count; i++)
            {
                int w = TDWheelTable.GetData(lstIds[i]).weight;
                if (rand <= w)
                {
                    if (lstIds[i] == 4)
                    {
                        DataClassHandler<GameData>.data.wheelActData.AddDailyCashTimes();
                        
                        // The cash hit is counted before this check, so only the first id 4 of the
                        // day survives, and only while CashMgr still finds an entry to claim;
                        // otherwise 5 is returned.
                        if (DataClassHandler<GameData>.data.wheelActData.dailyCashTimes > 1 || CashMgr.S.GetTarCashInfo() == null)
                        {
                            return 5;
                        }
                    }
                    return lstIds[i];
                }
                rand -= w;
            }
            Log.e("Random Error");
            return 0;
        }
    }
}

using UnityEngine;
using System;
using Ixberex;

namespace SydaTia.Game
{
    public static class GetCoinHelper
    {
        public static int dailyMaxCount = 50;           //每日弹出总次数.

        //----每日弹出金币次数检测
        public static bool AllowPop() {
            // A pop-up is allowed only when all three hold: today's count is under dailyMaxCount,
            // more seconds have passed since popTimestamp than the current band's popCoinsCD, and
            // the current level is not 1.
            return DataClassHandler<GameData>.data.levelData.dailyShowPopCount < dailyMaxCount
                && DataClassHandler<GameData>.data.levelData.popTimestamp.GetSecFromTimestamps()
                        > TDCoinsRewardTable.GetData(GetRangeId()).popCoinsCD
                && DataClassHandler<GameData>.data.GetCurLevel() != 1;
        }

        //----获得通关掉落金币算法
        public static int GetLevelCoin() {
            TDCoinsReward d = TDCoinsRewardTable.GetData(GetRangeId());
            return RandomHelper.Range(d.levelCoinsBot, d.levelCoinsTop);
        }

        //---- 获得弹出物掉落金币算法
        public static int GetPopCoin() {
            TDCoinsReward d = TDCoinsRewardTable.GetData(GetRangeId());
            return RandomHelper.Range(d.popCoinsBot, d.popCoinsTop);
        }

        /// <summary>
        /// Returns the first band whose range is above the player's strPt. With ranges 100 and 500,
        /// strPt 300 gives band 1. Past every band it uses coinDampingLvl if that is a band of the
        /// table, else the last index. int.Parse throws on a non-numeric strPt.
        /// </summary>
        public static int GetRangeId() {
            int _strPt = int.Parse(DataClassHandler<CreditLocalData>.data.strPt);
            for (int i = 0; i < TDCoinsRewardTable.count; i++) {
                if (_strPt < TDCoinsRewardTable.GetData(i).range) {
                    return i;
                }
            }

            //如果超过了最大值了, 这时候要去取红包对应的id进行取值.
            if (CreditRemoteConfMgr.S.coinDampingHandler.coinDampingLvl <= TDCoinsRewardTable.count - 1) {
                return CreditRemoteConfMgr.S.coinDampingHandler.coinDampingLvl;
            } else {
                return TDCoinsRewardTable.count - 1;
            }
        }

        public static string GetMissionID(RedPackMissionType type) {
            string format = "";
            // Normal and AD pop missions map to the same id, and any other type leaves the format
            // empty.
            switch (type) {
                case RedPackMissionType.LevelMission:
                    format = "level_red_{0}";
                    break;
                case RedPackMissionType.PopMissionNormal:
                    format = "pop_red_{0}";
                    break;
                case RedPackMissionType.PopMissionAD:
                    format = "pop_red_{0}";
                    break;
            }

            return string.Format(format, GetRangeId());
        }
    }
}

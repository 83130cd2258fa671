/*
 * Connects credit missions from the server to local task records and reward panels. Init registers
 * the event handlers. Mission info and the coin-damp remote config arrive as separate events, and
 * each one bumps a shared counter, so UpdateMissionInfo applies the cached mission data only after
 * two fetch events. Server missions are also cached by id, so that when a submission is verified,
 * CheckConfTaskCompletion can grant the daily-task or achievement reward and open the reward
 * panel. Failure codes go through HandleMissionFailed to a daily or global handler, and each
 * handler first lets a registered validator claim the mission.
 */
using SydaTia.Game;

namespace Ixberex
{
    public class CreditTaskMgr : TSingleton<CreditTaskMgr>
    {
        /// <summary>
        /// Sign bonus per server mission id, filled by UpdateMissionInfo; once an id is stored,
        /// later fetches never change it.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, int> m_DictSignValues = new System.Collections.Generic.Dictionary<string, int>();
        /// <summary>
        /// Server mission records keyed by id; CacheAllMissionInfo keeps the first record seen for
        /// each id, so a later fetch never replaces an entry.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, CreditHttpPortData.Get_Mission_Info.SubDataItem> m_DictServerMissions = new System.Collections.Generic.Dictionary<string, CreditHttpPortData.Get_Mission_Info.SubDataItem>();
        /// <summary>
        /// Gets the first chance at verified and over-limit missions; while it is null,
        /// CheckConfTaskCompletion and both failure handlers return without doing anything.
        /// </summary>
        private CreditGameParamValidator m_Validator;
        public CreditGameParamValidator gameParamValidator => m_Validator;

        /// <summary>
        /// Arguments of the latest mission-info event; element 0 is expected to be a
        /// Get_Mission_Info.DataReceive.
        /// </summary>
        object[] m_ArgsMissionInfo;
        /// <summary>
        /// Counts fetch events from both the mission-info and coin-damp handlers and is never
        /// reset, so from the second event on, every event of either kind reruns UpdateMissionInfo.
        /// </summary>
        int m_FetchCount;

        public void Init()
        {
            EventSystem.S.Register(CreditEventID.OnCreditMissionInfoFetched, OnCreditMissionInfoFetched);
            EventSystem.S.Register(CreditEventID.OnCreditRemoteConfFetched_CoinDamp, OnCreditRemoteConfFetched_CoinDamp);
            EventSystem.S.Register(CreditEventID.OnCreditMissionVerified, OnCreditMissionVerified);
            EventSystem.S.Register(CreditEventID.OnCreditRequestTimeout, OnCreditTimeout);
            EventSystem.S.Register(CreditEventID.OnCreditTaskTrigger, OnCreditTaskTrigger);

            DataClassHandler<CreditLocalData>.data.taskData.StartTasks();

            // Every common ad callback becomes an OnCreditTaskTrigger event carrying CheckAdShow.
            CustomExtensions.SetAdCommonCallback(() =>
            {
                EventSystem.S.Send(CreditEventID.OnCreditTaskTrigger, CreditTaskType.CheckAdShow);
            });
        }

        private void OnCreditMissionInfoFetched(int key, params object[] args)
        {
            m_ArgsMissionInfo = args;
            CacheAllMissionInfo();
            m_FetchCount++;
            // Example: mission info arrives first (count 1), then the coin-damp config (count 2),
            // and the update runs; the reverse order behaves the same, because the update reads
            // m_ArgsMissionInfo, which was cached earlier.
            if (m_FetchCount >= 2)
            {
                UpdateMissionInfo();
            }
        }
        
        void CacheAllMissionInfo()
        {
            if (m_ArgsMissionInfo == null || m_ArgsMissionInfo.Length <= 0)
            {
                return;
            }
            // The cast assumes args[0] is a DataReceive; an object of any other type throws
            // InvalidCastException.
            CreditHttpPortData.Get_Mission_Info.DataReceive data = (CreditHttpPortData.Get_Mission_Info.DataReceive)m_ArgsMissionInfo[0];

            for (int i = 0; i < data.data.Count; ++i)
            {
                if (!m_DictServerMissions.ContainsKey(data.data[i].id))
                {
                    m_DictServerMissions.Add(data.data[i].id, data.data[i]);
                }
            }
        }

        /// <summary>
        /// Returns null for an id that was never cached; CheckConfTaskCompletion then falls back to
        /// the local config multiplier.
        /// </summary>
        public CreditHttpPortData.Get_Mission_Info.SubDataItem GetServerMissionInfo(string key)
        {
            if (m_DictServerMissions.ContainsKey(key))
            {
                return m_DictServerMissions[key];
            }

            return null;
        }

        private void OnCreditRemoteConfFetched_CoinDamp(int key, params object[] args)
        {
            // This event carries no payload; it only advances the shared fetch counter.
            m_FetchCount++;
            if (m_FetchCount >= 2)
            {
                UpdateMissionInfo();
            }
        }

        private void OnCreditTimeout(int key, params object[] args)
        {
            // The timeout popup opens only when the event carries at least one argument; the
            // argument values themselves are not read.
            if (args != null && args.Length > 0)
            {
                UIMgr.S.OpenTopPanel<CreditUI>(CreditUI.CreditCommonPopPanel, null, CreditDefine.CODE_MISSION_REQUEST_TIMEOUT);
            }
        }

        private void OnCreditTaskTrigger(int key, params object[] args)
        {
            
        }

        public void RegisterValidator(CreditGameParamValidator validator)
        {
            m_Validator = validator;
        }

        /// <summary>
        /// -1 means no sign value for this id, because stored bonuses are ints taken from server
        /// data.
        /// </summary>
        public int GetSignServerValue(string key)
        {
            if (!m_DictSignValues.ContainsKey(key))
            {
                return -1;
            }
            return m_DictSignValues[key];
        }
        
        void UpdateMissionInfo()
        {
            if (m_ArgsMissionInfo == null || m_ArgsMissionInfo.Length <= 0)
            {
                return;
            }
            CreditHttpPortData.Get_Mission_Info.DataReceive data = (CreditHttpPortData.Get_Mission_Info.DataReceive)m_ArgsMissionInfo[0];

            for (int i = 0; i < data.data.Count; ++i)
            {
                string limitType = data.data[i].limit_type;
                switch (limitType)
                {
                    // Global missions are matched against the sign, achievement and jackpot tables
                    // in that order, and the first match ends the case; a sign mission already
                    // stored in m_DictSignValues falls through to the achievement check.
                    case CreditDefine.MISSION_TYPE_GLOBAL:        // 限次任务
                        // 签到任务
                        if (TDCreditSignTable.GetConfByServerId(data.data[i].id) != null && !m_DictSignValues.ContainsKey(data.data[i].id))
                        {
                            // The bonus is cast to int, so any fractional part is dropped.
                            m_DictSignValues.Add(data.data[i].id, (int)data.data[i].bonus);
                            break;
                        }

                        // 成就
                        if (TDCreditAchievementTable.GetAchievementConf(data.data[i].id) != null)
                        {
                            TDCreditAchievement conf = TDCreditAchievementTable.GetAchievementConf(data.data[i].id);
                            DataClassHandler<CreditLocalData>.data
                                .achievementData.GetAchieveRecorder(conf.id).UpdatePt((int)data.data[i].bonus);
                            break;
                        }

                        TDCreditJPTask jpConf = TDCreditJPTaskTable.GetConfByServerId(data.data[i].id);
                        if (jpConf != null)
                        {
                            DataClassHandler<CreditJackpotData>.data.GetCreditJPTaskDatas()[jpConf.id].UpdateDes(data.data[i].name);
                        }

                        break;
                    case CreditDefine.MISSION_TYPE_DAILY:         // 每日任务
                        // Local daily task rows may hold staged server ids, so every row is
                        // compared through GetStagedMissionId; each matching row gets the server
                        // bonus.
                        string missionID = data.data[i].id;
                        for (int j = 0; j < TDCreditTaskTable.dataList.Count; ++j)
                        {
                            string serverID = TDCreditTaskTable.dataList[j].serverId;
                            if (CreditUtils.GetStagedMissionId(serverID) == missionID)
                            {
                                TDCreditTask conf = TDCreditTaskTable.GetTaskConf(serverID);
                                if (conf != null)
                                {
                                    DataClassHandler<CreditLocalData>.data
                                        .taskData.GetDailyMap()[conf.id].UpdatePt((int)data.data[i].bonus);
                                }
                            }
                        }

                        TDCreditJPTask jpTaskConf = TDCreditJPTaskTable.GetConfByServerId(data.data[i].id);
                        if (jpTaskConf != null)
                        {
                            DataClassHandler<CreditJackpotData>.data.GetCreditJPTaskDatas()[jpTaskConf.id].UpdateDes(data.data[i].name);
                        }

                        break;
                    default:
                        // Limit types other than global and daily are skipped; inside this loop,
                        // continue acts the same as break.
                        continue;
                }
            }
        }

        private void OnCreditMissionVerified(int key, params object[] args)
        {
            if (args != null && args.Length > 0)
            {
                // A null first argument stops processing; a non-null argument of another type
                // throws on the cast.
                if ((CreditHttpPortData.Mission_Submit.SubData)args[0] == null)
                {
                    return;
                }
                CheckConfTaskCompletion((CreditHttpPortData.Mission_Submit.SubData)args[0]);

                int addPt = 0;    // 额外获得金币
                bool isHiddenChest = false;
                // args[1] must exist and be an int whenever args[0] is set.
                addPt = (int)args[1];
                // The optional third argument flags a hidden chest; when it is absent the flag
                // stays false.
                if (args.Length > 2)
                    isHiddenChest = (bool)args[2];
                // The extra red-pack panel opens only for a positive bonus; for example, addPt 0
                // shows nothing.
                if (addPt > 0)
                {
                    // 获得额外红包显示
                    UIMgr.S.OpenTopPanel<CreditUI>(CreditUI.CreditGetRedPackPanel, null, addPt, isHiddenChest);
                }
            }
        }

        void CheckConfTaskCompletion(CreditHttpPortData.Mission_Submit.SubData data)
        {
            // A true result from the validator means it handled the submission, so the
            // config-driven reward path is skipped.
            if (m_Validator == null || m_Validator.HandleGameItemMission(data))
            {
                return;
            }
            
            CreditHttpPortData.Get_Mission_Info.SubDataItem serverMission = GetServerMissionInfo(data.record.mission_id);
            // The server cache is looked up with the submitted staged id, while the local config
            // is looked up by the origin id derived from it.
            string originID = CreditUtils.GetOriginMissionId(data.record.mission_id);
            TDCreditTask conf = TDCreditTaskTable.GetTaskConf(originID);
            if (conf != null)
            {
                DataClassHandler<CreditLocalData>.data
                    .taskData.GetDailyMap()[conf.id].GetReward();

                // Sent after GetReward, so listeners that check task counts see the updated
                // record.
                EventSystem.S.Send(CreditEventID.OnCreditTaskTrigger, CreditTaskType.CheckTaskCount);

                // 打开奖励界面
                int multipleRate;
                // The server's max_multiply takes priority; without a cached server mission,
                // canDouble > 0 gives 2 and otherwise 1. Example: uncached mission with canDouble
                // 1 → rate 2.
                if (serverMission != null)
                {
                    multipleRate = serverMission.max_multiply;
                }
                else
                {
                    multipleRate = conf.canDouble > 0 ? 2 : 1;
                }
                UIMgr.S.OpenTopPanel<CreditUI>(CreditUI.GetPropertyPanel, null, PropertyType.Coin, data.record.bonus, multipleRate, data.record.mission_id, data.record.id);

                // The analytics value is the mission id and bonus joined by an underscore.
                DataAnalysisMgr.S.CustomEvent("OrderReward", data.record.mission_id + "_" + data.record.bonus);
            }
            else
            {
                // Achievement rewards open the panel with only the bonus, without a multiplier,
                // mission id or record id.
                TDCreditAchievement achieveConf = TDCreditAchievementTable.GetAchievementConf(originID);
                if (achieveConf != null)
                {
                    DataClassHandler<CreditLocalData>.data
                        .achievementData.GetAchieveRecorder(achieveConf.id).GetReward();
                    
                    UIMgr.S.OpenTopPanel<CreditUI>(CreditUI.GetPropertyPanel, null, PropertyType.Coin, data.record.bonus);
                }
            }
        }

        public void HandleMissionFailed(int code, string missionId)
        {
            // Only the bonus-max, daily-count and global-count codes cause any action; every other
            // code is ignored.
            CreditResponseDataCode errorCode = (CreditResponseDataCode)code;
            // Over the bonus maximum, the popup is shown but no local record is changed.
            if (errorCode == CreditResponseDataCode.CODE_MISSION_BONUS_MAX)
            {
                // 任务超出限额
                UIMgr.S.OpenTopPanel<CreditUI>(CreditUI.CreditCommonPopPanel, null, CreditDefine.CODE_MISSION_BONUS_MAX);
                return;
            }

            if (errorCode == CreditResponseDataCode.CODE_MISSION_DAILY_COUNT)
            {
                HandleDailyMissionFailed(missionId); 
            }
            else if (errorCode == CreditResponseDataCode.CODE_MISSION_GLOBAL_COUNT)
            {
                HandleGlobalMissionFailed(missionId);
            }
        }
        
        void HandleGlobalMissionFailed(string missionId)
        {
            if (m_Validator == null || m_Validator.HandleGlobalMissionOverLimit(missionId))
            {
                return;
            }
            
            // The withdraw-sign key is checked before the plain sign key, so an id containing both
            // is handled as a withdraw sign.
            if (missionId.Contains(CreditDefine.MISSION_WITHDRAW_SIGN))
            {
                CreditLocalData data = DataClassHandler<CreditLocalData>.data;
                // The server reports the global count as used, so the local withdraw-sign record
                // is marked signed to match it.
                data.withdrawSignData.DoSign();
                EventSystem.S.Send(CreditEventID.OnCreditDoWithdrawSign);

                UIMgr.S.OpenTopPanel<CreditUI>(CreditUI.CreditCommonPopPanel, null, CreditDefine.CODE_MISSION_SIGNED);
                return;
            }

            if (missionId.Contains(CreditDefine.MISSION_SIGN))
            {
                // 签到任务
                CreditLocalData data = DataClassHandler<CreditLocalData>.data;
                data.signData.DoSign();
                EventSystem.S.Send(CreditEventID.OnCreditDoSign);

                UIMgr.S.OpenTopPanel<CreditUI>(CreditUI.CreditCommonPopPanel, null, CreditDefine.CODE_MISSION_SIGNED);
                return;
            }

            // The achievement lookup uses the raw mission id here, not the origin id.
            TDCreditAchievement conf = TDCreditAchievementTable.GetAchievementConf(missionId);
            if (conf != null)
            {
                DataClassHandler<CreditLocalData>.data
                    .achievementData.GetAchieveRecorder(conf.id).GetReward();
                UIMgr.S.OpenTopPanel<CreditUI>(CreditUI.CreditCommonPopPanel, null, CreditDefine.CODE_MISSION_GLOBAL_COUNT);
            }
        }

        void HandleDailyMissionFailed(string missionId)
        {
            if (m_Validator == null || m_Validator.HandleDailyMissionOverLimit(missionId))
            {
                return;
            }

            // 超过每日上限的任务
            bool isShowTip = false;
            // The checks run in order: exact drop-coin, pop-coin or egg ids, then egg ids without
            // "daily", then any id containing the drop-coin key, then jackpot ids, then the daily
            // config lookup.
            if (missionId == CreditDefine.MISSION_DAILY_DROPCOIN || missionId == CreditDefine.MISSION_DAILY_POPCOIN || missionId == CreditDefine.MISSION_EGG)
            {
                isShowTip = true;
            }
            else if (missionId.Contains(CreditDefine.MISSION_EGG) && !missionId.Contains("daily"))
            {
                isShowTip = true;
            }
            else if (missionId.Contains(CreditDefine.MISSION_DAILY_DROPCOIN))
            {
                isShowTip = true;
            }
            else if (missionId.Contains(CreditDefine.MISSION_JACKPOT))
            {
                // 礼金task
                if (!missionId.Equals(CreditDefine.MISSION_JACKPOT_CHANCE))
                {
                    // Every jackpot id except the chance id shows the daily-limit tip.
                    isShowTip = true;
                }

                if (missionId.Equals(CreditDefine.MISSION_JACKPOT_VIDEO_CHANCE))
                {
                    var rewardData = DataClassHandler<CreditJackpotData>.data;
                    // Sets the ad task progress to the daily limit so the local record reflects the
                    // server limit.
                    rewardData.m_ADTask.current = CreditJPTaskData.AD_DAILY_LIMIT;
                    rewardData.SetDataDirty();
                }
            }
            else
            {
                // The remaining ids are mapped to their origin id and marked rewarded in the daily
                // map; ids with no config show no tip.
                TDCreditTask conf = TDCreditTaskTable.GetTaskConf(CreditUtils.GetOriginMissionId(missionId));
                if (conf != null)
                {
                    DataClassHandler<CreditLocalData>.data
                        .taskData.GetDailyMap()[conf.id].GetReward();
                    // 最大值限制的每日任务，显示toast
                    isShowTip = true;
                }
            }

            if (isShowTip)
            {
                UIMgr.S.OpenTopPanel<CreditUI>(CreditUI.CreditCommonPopPanel, null, CreditDefine.CODE_MISSION_DAILY_COUNT);
            }
        }
    }
}

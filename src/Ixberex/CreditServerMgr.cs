/*
 * Sends the game's account, mission, withdrawal, invitation, storage, activity and coupon requests
 * through one CreditHttpHandler, and applies the replies to CreditLocalData (and CreditJackpotData
 * for invitations) or passes them to callers. Init must run first: it reads the device ID, seeds
 * the timestamp and creates the handler, and every request method dereferences that handler. Most
 * requests are keyed by the userId stored in CreditLocalData, and those methods return silently
 * while it is empty, so InitUserInfo normally runs before the rest. Replies that go through
 * IsResponeseCodeOk treat a non-zero code as failure and raise the shared error popup. Successful
 * replies usually update the coin count and then raise a CreditEventID event through EventSystem.
 */
using System;
using SydaTia.Game;
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Singleton manager that owns the HTTP handler and the device ID, and holds the last known
    /// server timestamp string.
    /// </summary>
    public class CreditServerMgr : TSingleton<CreditServerMgr>
    {
        /// <summary>
        /// Timestamp string exposed through ServerTimestamp; Init sets it from
        /// CustomExtensions.GetTimeStampUniSec, and a successful GetServerTime replaces it with the
        /// string the health check returns.
        /// </summary>
        private string m_ServerTimestamp;
        
        /// <summary>
        /// 设备信息ID
        /// </summary>
        public string uuId{get{ return m_UUID;}}
        
        /// <summary>
        /// 接入服务器时间
        /// </summary>
        public string ServerTimestamp
        {
            get
            {
                return m_ServerTimestamp;
            }
        }
        
        /// <summary>
        /// Empty until Init fills it from DeviceID.Get; uuId returns "" before that.
        /// </summary>
        private string m_UUID = "";
        /// <summary>
        /// Created only in Init, so any request method called before Init throws a
        /// NullReferenceException on this field.
        /// </summary>
        private CreditHttpHandler m_HttpHandler;

        public void Init()
        {
            // Read before the handler is created, so the device ID is already set when the first
            // request can be made.
            m_UUID = DeviceID.Get();
            
            m_ServerTimestamp = CustomExtensions.GetTimeStampUniSec();
            
            Log.i(">>>>>>" + m_UUID);

            // A new handler is built on each call, so calling Init twice replaces the handler and
            // resets the timestamp to the local value.
            m_HttpHandler = new CreditHttpHandler();            
        }

        /// <summary>
        /// The shared success test used by the reply handlers: only code 0 counts as success. Any
        /// other code is first routed to HandleCommonError, so the caller's failure branch runs
        /// after the log and any popup.
        /// </summary>
        private bool IsResponeseCodeOk(int code,string msg)
        {
            if (code == 0)
                return true;
            HandleCommonError(code, msg);
            return false;
        }
        
        private void HandleCommonError(int code, string msg)
        {
            // The server message arrives percent-encoded, so it is unescaped both for the log and
            // for every popup text below.
            Debug.LogError(code + " - " +  Uri.UnescapeDataString(msg));
            // Codes that match none of the cases below are only logged; no popup is shown for
            // them.
            CreditResponseDataCode responeseCode = (CreditResponseDataCode) code;
            switch (responeseCode)
            {
                //参数不对
                //server操作异常
                case CreditResponseDataCode.CODE_PARAM_INVALID:
                case CreditResponseDataCode.CODE_KEY_IS_EXISTS:
                case CreditResponseDataCode.CODE_INVALID_AMOUNT:
                case CreditResponseDataCode.CODE_INVALID_MISSION:
                case CreditResponseDataCode.CODE_SERVER_ERROR:
                case CreditResponseDataCode.CODE_NO_GIFT:
                case CreditResponseDataCode.CODE_DISABLED_USER:
                case CreditResponseDataCode.CODE_NO_USER:
                case CreditResponseDataCode.CODE_NO_INVITATION:
                case CreditResponseDataCode.CODE_INVALID_INVITATION:
                case CreditResponseDataCode.CODE_INVITEE_NO_WECHAT:
                case CreditResponseDataCode.CODE_CLIENT_OUTDATED:
                case CreditResponseDataCode.CODE_RANKING_LIST_NOT_EXISTS:
                    // Every listed code shares one popup that shows the server's decoded message,
                    // with a null second argument.
                    UIMgr.S.OpenTopPanel(CreditUI.CreditCommonPopPanel,  null, Uri.UnescapeDataString(msg));
                    break;
                //设备ID的账号已经失效
                case CreditResponseDataCode.CODE_DEVICE_ID_IS_CANCELED:
                    // A cancelled device account also shows the stored userId on a second line, so
                    // the player can quote the ID, e.g. "message\nID:12345".
                    UIMgr.S.OpenTopPanel(CreditUI.CreditCommonPopPanel,  null, $"{Uri.UnescapeDataString(msg)}\nID:{DataClassHandler<CreditLocalData>.data.userId}");
                    break;
            }
        }
        
        /// <summary>
        /// 初始化用户数据
        /// </summary>
        public void InitUserInfo(string wechatCode)
        {
            // Routes startup login: with no stored userId a non-empty wechatCode registers through
            // WeChat, and otherwise a guest account is registered. With a stored userId the
            // account is refreshed instead. For example, an empty userId with code "abc" calls
            // only RegisterWechat and returns before the guest path.
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId))
            {
                //没有账号信息的话则认为未登录过，必须先进行
                //1.如果传入了微信信息，则使用微信登录
                if (!string.IsNullOrEmpty(wechatCode))
                {
                    RegisterWechat(CreditHttpConfig.wxAppid,wechatCode);
                    return;
                }
                //2.没有微信，则采用游客登录
                RegisterGuest();
            }
            else
            {
                //如果有ID则尝试刷新账号数据
                GetUserInfo();
            }
        }
        
        /// <summary>
        /// 查询自己累计数量
        /// </summary>
        public void QueryCompletionRecordCount(string missionId = null, int days = 1)
        {
            // Without an account no request is sent and no event is raised, so listeners waiting
            // for the count get nothing.
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId))
                return;
            // Always asks for the first page of 30 records; HandleCompletionCountQuery reads only
            // the total from the reply.
            m_HttpHandler.QueryMissionRecord(DataClassHandler<CreditLocalData>.data.userId, HandleCompletionCountQuery, missionId, days, 30, 1);
        }

        /// <summary>
        /// 查询全局数据
        /// </summary>
        public void QueryGlobalMissionCompletion(int size = 30, int index = 1)
        {
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId))
                return;
            // A null missionId and 0 days are sent for the global query, and the records go into
            // achievementData rather than into an event.
            m_HttpHandler.QueryMissionRecord(DataClassHandler<CreditLocalData>.data.userId, HandleGlobalMissionQuery, null, 0, size, index);
        }
        
        /// <summary>
        /// 获取服务器时间
        /// </summary>
        public void GetServerTime(Action _callback = null,Action _callbackfail = null)
        {
            // On success the returned string overwrites the stored timestamp before _callback
            // runs, so the callback can read ServerTimestamp. The failure callback is passed
            // straight to the handler.
            m_HttpHandler.HealthCheck((str) =>{ m_ServerTimestamp = str; _callback?.Invoke();},_callbackfail);
        }

        /// <summary>
        /// 设备登陆
        /// </summary>
        public void RegisterGuest()
        {
            // The reply goes through HandleUserData, the same path used by GetUserInfo and
            // BindUserWechat.
            m_HttpHandler.RegisterGuest(HandleUserData);
        }
        
        public void RegisterWechat(string appId, string code)
        {
            // Uses the RegisterGuest overload that takes a WeChat app ID and code; the success
            // branch mirrors HandleUserData.
            m_HttpHandler.RegisterGuest(appId, code, (CreditHttpPortData.UserDataReceive data) =>
            {
                // Success needs both code 0 and a payload. A code-0 reply without data falls
                // through to the guest fallback as well.
                if (IsResponeseCodeOk(data.code, data.msg) && data.data != null)
                {
                    DataClassHandler<CreditLocalData>.data.UpdateNetData(data.data);
                    EventSystem.S.Send(CreditEventID.OnCreditUserInfoFetched);
                    if (!string.IsNullOrEmpty(data.data.id))
                        DataAnalysisMgr.S.CustomEvent("user",data.data.id);
                }
                else
                {
                    FloatMessage.S.ShowMsg("微信绑定失败");
                    // After a failed WeChat registration the player is registered as a guest, so
                    // an account is still created; a listed error code also shows the common popup
                    // first.
                    RegisterGuest();
                }
            });
        }

        /// <summary>
        /// 绑定微信账号
        /// </summary>
        public void BindUserWechat(string appId, string code)
        {
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId))
                return;
            // Binds WeChat to the existing account, and the refreshed user record comes back
            // through HandleUserData.
            m_HttpHandler.BindSocial(appId, DataClassHandler<CreditLocalData>.data.userId, code, CreditDefine.SOCIAL_WECHAT, HandleUserData);
        }
                
        /// <summary>
        /// 查询用户信息
        /// </summary>
        public void GetUserInfo()
        {
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId))
                return;
            m_HttpHandler.GetUserInfo(DataClassHandler<CreditLocalData>.data.userId, HandleUserData);
        }
        
        /// <summary>
        /// 请求获取排行榜
        /// </summary>
        /// <param name="count"></param>
        /// <param name="needSNS"></param>
        public void RequestUserRanking(int count, Action<CreditHttpPortData.User_Ranking.DataReceive> handler, bool needSNS = false, string condition = "coin")
        {
            // The handler expects an int flag, so needSNS true is sent as 1 and false as 0. The
            // reply goes straight to the caller's handler without the code check.
            m_HttpHandler.RequstUserRanking(count,handler,needSNS ? 1 : 0,condition);
        }
        
        
        /// <summary>
        /// 数据回调处理
        /// </summary>
        /// <param name="data"></param>
        private void HandleUserData(CreditHttpPortData.UserDataReceive data)
        {
            // Stores the server's user record locally and then raises OnCreditUserInfoFetched. The
            // analytics "user" event is sent only when the record carries a non-empty id.
            if (IsResponeseCodeOk(data.code, data.msg) && data.data != null)
            {
                DataClassHandler<CreditLocalData>.data.UpdateNetData(data.data);
                EventSystem.S.Send(CreditEventID.OnCreditUserInfoFetched);
                if (!string.IsNullOrEmpty(data.data.id))
                    DataAnalysisMgr.S.CustomEvent("user",data.data.id); 
            }
        }

        /// <summary>
        /// 清除信鸽账号
        /// </summary>
        /// <param name="callback"></param>
        public void RequestUserCancel(Action callback, Action failCallback = null)
        {
            if(string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId))
                return;
            
            // Only the code decides the outcome: code 0 runs callback even if the reply has no
            // data, and any other code runs failCallback after the common error handling.
            m_HttpHandler.RequestUserCancel(DataClassHandler<CreditLocalData>.data.userId,(CreditHttpPortData.User_Cancel.DataReceive  data) =>
            {
                if (IsResponeseCodeOk(data.code, data.msg))
                {
                    callback?.Invoke();
                }
                else
                {
                    failCallback?.Invoke();  
                }
            });
        }   
        #region 任务系统相关

        /// <summary>
        /// 获取当前任务完成信息
        /// </summary>
        public void GetMissionInfo()
        {
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId))
                return;
            // The reply is checked in UpdateMissions, which broadcasts the whole response rather
            // than its data field.
            m_HttpHandler.GetMissioninfo(DataClassHandler<CreditLocalData>.data.userId,UpdateMissions);
        }

        /// <summary>
        /// 提交任务
        /// </summary>
        /// <param name="missionId"></param>
        public void MissionSubmit(string missionId, int bonus = 0,int cost = 0 ,int multiple = 1)
        {
            // Callers without an account get no reply at all, including no failure handling or
            // level-finish event.
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId))
                return;
            // bonus, cost and multiple go to the handler after the callback, and bonus is also
            // echoed in the success event.
            m_HttpHandler.MissionSubmit(DataClassHandler<CreditLocalData>.data.userId,missionId,(CreditHttpPortData.Mission_Submit.DataReceive data) =>
            {
                if(IsResponeseCodeOk(data.code, data.msg) && data.data != null)
                {
                    //任务奖励圈币
                    DataClassHandler<CreditLocalData>.data.SetPtCount(data.data.current_coin);
                    // Mission ids containing "level" or "first_bonus" add a trailing true argument
                    // to the verified event, so listeners can tell level-type missions from
                    // others.
                    if(missionId.Contains("level") || missionId.Contains("first_bonus"))
                    { 
                        EventSystem.S.Send(CreditEventID.OnCreditMissionVerified, data.data, bonus, true);
                   
                    }
                    else
                        EventSystem.S.Send(CreditEventID.OnCreditMissionVerified, data.data, bonus);
                }
                else
                {
                    // Every failure is reported to CreditTaskMgr with the server code, including a
                    // code-0 reply that has no data.
                    CreditTaskMgr.S.HandleMissionFailed(data.code, missionId);
                    // For mission ids containing "level" or equal to "first_bonus", a failed
                    // submit also sends OnLevelFinish, so listeners of level completion still
                    // receive it.
                    if(missionId.Contains("level") || missionId.Equals("first_bonus"))
                    {
                        Log.e("{0}提交失败的处理",missionId);
                        EventSystem.S.Send(EventID.OnLevelFinish);
                    }
                }
            }, bonus, cost, multiple);  
        }
        
        /// <summary>
        /// 提交任务
        /// </summary>
        public void MissionSubmit(string missionId, Action<CreditHttpPortData.Mission_Submit.SubData> callback,int bonus = 0, int cost = 0, int multiple = 1)
        {
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId))
                return;
            
            // Same request as the overload above, but success data goes to the caller's callback
            // instead of an event, and no level-finish event is sent on failure.
            m_HttpHandler.MissionSubmit(DataClassHandler<CreditLocalData>.data.userId,missionId,(CreditHttpPortData.Mission_Submit.DataReceive data) =>
            {
                if(IsResponeseCodeOk(data.code, data.msg) && data.data != null)
                {
                    //任务奖励圈币
                    DataClassHandler<CreditLocalData>.data.SetPtCount(data.data.current_coin);
                    // The coin count is already updated when the callback runs, so the callback
                    // sees the new total.
                    if(callback != null)
                        callback(data.data);
                }
                else
                {
                    CreditTaskMgr.S.HandleMissionFailed(data.code, missionId);
                }
            }, bonus, cost, multiple);
        }
        
        
        /// <summary>
        /// 无尽奖励翻倍提交
        /// </summary>
        public void MissionSubmitMultple(string missionId, string recordId, int multiple = 2)
        {
            // Besides an account, both ids are required, because the server applies the multiplier
            // to an existing record.
            if(string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId) || string.IsNullOrEmpty(missionId) || string.IsNullOrEmpty(recordId))
                return;
            
            // The reply goes to HandleMissionRewardMultiple, which raises OnCreditMissionDoubled;
            // the default multiple is 2.
            m_HttpHandler.MissionSubmitMultiple(DataClassHandler<CreditLocalData>.data.userId,missionId,recordId, HandleMissionRewardMultiple, multiple);
        }
         
        /// <summary>
        /// 无尽奖励翻倍提交
        /// </summary>
        public void MissionSubmitMultple(string missionId, string recordId, Action<CreditHttpPortData.Mission_Submit_Multi.SubData> callback, int multiple = 2)
        {
            if(string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId) || string.IsNullOrEmpty(missionId) || string.IsNullOrEmpty(recordId))
                return;
            
            // Unlike MissionSubmit, a failed multiply is not reported to CreditTaskMgr; only the
            // common error handling runs.
            m_HttpHandler.MissionSubmitMultiple(DataClassHandler<CreditLocalData>.data.userId, missionId, recordId, 
                (CreditHttpPortData.Mission_Submit_Multi.DataReceive data) =>
            {
                if(IsResponeseCodeOk(data.code, data.msg) && data.data != null)
                {
                    //任务奖励圈币
                    DataClassHandler<CreditLocalData>.data.SetPtCount(data.data.current_coin);
                    if(callback != null)
                        callback(data.data);
                }
            }, multiple);
        }

        /// <summary>
        /// 查询手机记录的里程碑记录
        /// </summary>
        /// <param name="missionId"></param>
        public void QueryMissionCompletion(Action<CreditHttpPortData.Mission_Query.DataReceive> handler, string missionId = null, int days = 1, int size = 30, int index = 1)
        {
            if(string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId))
                return;
            // A raw query whose reply goes unchecked to the caller's handler, with the caller
            // choosing page size and index.
            m_HttpHandler.QueryMissionRecord(DataClassHandler<CreditLocalData>.data.userId, handler, missionId, days, size, index);
        }    
        #endregion
        
        #region 提现相关

        /// <summary>
        /// 更新任务进度
        /// </summary>
        /// <param name="data"></param>
        private void UpdateMissions(CreditHttpPortData.Get_Mission_Info.DataReceive data)
        {
            // Listeners receive the full DataReceive object, not data.data, so they can read
            // fields outside the payload.
            if (IsResponeseCodeOk(data.code, data.msg) && data.data != null)
            {
                //更新任务进度
                EventSystem.S.Send(CreditEventID.OnCreditMissionInfoFetched, data);
            }
        }

        /// <summary>
        /// 处理无尽任务奖励倍数
        /// </summary>
        /// <param name="data"></param>
        private void HandleMissionRewardMultiple(CreditHttpPortData.Mission_Submit_Multi.DataReceive data)
        {
            // The coin count is updated before OnCreditMissionDoubled, so listeners see the
            // doubled balance.
            if(IsResponeseCodeOk(data.code, data.msg) && data.data != null)
            {
                //任务奖励圈币
                DataClassHandler<CreditLocalData>.data.SetPtCount(data.data.current_coin);
                EventSystem.S.Send(CreditEventID.OnCreditMissionDoubled, data.data);
            }
        }
        
        /// <summary>
        /// 处理任务次数查询
        /// </summary>
        /// <param name="data"></param>
        private void HandleCompletionCountQuery(CreditHttpPortData.Mission_Query.DataReceive data)
        {
            // Only the total count is sent; the individual records in the reply are dropped.
            if (IsResponeseCodeOk(data.code, data.msg) && data.data != null)
            {
                //处理完成次数
                EventSystem.S.Send(CreditEventID.OnCreditMissionCompletionQueried, data.data.total);
            }
        }

        /// <summary>
        /// 截获全局数据处理
        /// </summary>
        /// <param name="data"></param>
        private void HandleGlobalMissionQuery(CreditHttpPortData.Mission_Query.DataReceive data)
        {
            // Replaces the achievement records with the server's list for the global query.
            if (IsResponeseCodeOk(data.code, data.msg) && data.data != null)
            {
                //存储成就数据
                DataClassHandler<CreditLocalData>.data.achievementData.UpdateNetData(data.data.records);
            }
        }

        #endregion

        #region 兑换相关

        /// <summary>
        /// 申请提现
        /// </summary>
        public void WithdrawRequest(string missionId, string realName, string cardId, string payRemark = "", string comment = "")
        {
            // Without an account or missionId no request is sent and neither the progress event
            // nor the error event fires.
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId) || string.IsNullOrEmpty(missionId))
                return;
            
            // realName and cardId are passed through to the handler with no checks here.
            m_HttpHandler.WithdrawRequest(DataClassHandler<CreditLocalData>.data.userId, missionId, realName, cardId,
                (CreditHttpPortData.Withdraw_Request.DataReceive data) =>
                {
                    // The server's coin count is cast to int before it is stored, so any
                    // fractional part is dropped.
                    if (IsResponeseCodeOk(data.code, data.msg) && data.data != null)
                    {
                        //重置当前圈币
                        DataClassHandler<CreditLocalData>.data.SetPtCount((int)data.data.current_coin);
                        
                        //添加历史提现成功记录
                        DataClassHandler<CreditLocalData>.data.withdrawData.AddRecord(missionId);
                        // The progress event fires after both the coin count and the withdrawal
                        // record are updated.
                        EventSystem.S.Send(CreditEventID.OnCreditWithdrawProgressed);
                        DataAnalysisMgr.S.CustomEvent("WithdrawSucc",missionId);
                    }
                    else
                    {
                        // The error event carries the raw, still-encoded message, while the popup
                        // shown by HandleCommonError uses the decoded text. A code-0 reply without
                        // data also lands here and is reported as "0".
                        EventSystem.S.Send(CreditEventID.OnCreditWithdrawError, data.msg);
                        DataAnalysisMgr.S.CustomEvent("WithdrawFailed",data.code.ToString());
                    }
                }, payRemark, comment);
        }

        /// <summary>
        /// 申请提现   WX自动兑换
        /// </summary>
        public void WithdrawRequest_WXPay(string missionId, string payRemark, string comment)
        {
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId) || string.IsNullOrEmpty(missionId))
                return;
            
            // The WeChat Pay variant sends no real name or card ID; the reply is handled the same
            // way as in WithdrawRequest.
            m_HttpHandler.WithdrawRequest_WXPay(DataClassHandler<CreditLocalData>.data.userId, missionId,
                (CreditHttpPortData.Withdraw_WxPay_Request.DataReceive data) =>
                {
                    if (IsResponeseCodeOk(data.code, data.msg) && data.data != null)
                    {
                        //重置当前圈币
                        DataClassHandler<CreditLocalData>.data.SetPtCount((int)data.data.current_coin);
                        
                        //添加历史提现成功记录
                        DataClassHandler<CreditLocalData>.data.withdrawData.AddRecord(missionId);
                            EventSystem.S.Send(CreditEventID.OnCreditWithdrawProgressed);
                        DataAnalysisMgr.S.CustomEvent("WithdrawSucc",missionId);
                    }
                    else
                    {
                        EventSystem.S.Send(CreditEventID.OnCreditWithdrawError, data.msg);
                        DataAnalysisMgr.S.CustomEvent("WithdrawFailed",data.code.ToString());
                    }
                }, payRemark, comment);
        }
        
        /// <summary>
        /// 查询提现信息
        /// </summary>
        public void GetWithdrawInfos()
        {
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId))
                return;
            // The reply is applied in RefreshWithdrawInfo; nothing is returned to the caller.
            m_HttpHandler.GetWithdrawInfo(DataClassHandler<CreditLocalData>.data.userId, RefreshWithdrawInfo);
        }
        
        /// <summary>
        /// 更新提现数据
        /// </summary>
        /// <param name="data"></param>
        private void RefreshWithdrawInfo(CreditHttpPortData.Get_Withdraw_Info.DataReceive data)
        {
            if (IsResponeseCodeOk(data.code, data.msg) && data.data != null)
            {
                // Passes the day's exchange rate separately along with the full payload, so the
                // local withdrawal data can store both.
                DataClassHandler<CreditLocalData>.data.withdrawData.UpdateNetData(data.data.today_exchange_rate, data.data);
            }
        }

        /// <summary>
        /// 请求兑换物品
        /// </summary>
        /// <param name="giftId"></param>
        /// <param name="email"></param>
        /// <param name="contact"></param>
        /// <param name="comment"></param>
        public bool RequestExchange(string giftId, string email, string contact = null, string comment = null)
        {
            // Returns false only when a guard fails. True means the request was sent, not that the
            // exchange succeeded, which is reported later through OnCreditWithdrawProgressed.
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId) || string.IsNullOrEmpty(giftId) ||
                string.IsNullOrEmpty(email))
                return false;
            m_HttpHandler.RequestExchange(DataClassHandler<CreditLocalData>.data.userId, giftId, email,
                (CreditHttpPortData.Exchange_Request.DataReceive data) =>
                {
                    if (IsResponeseCodeOk(data.code, data.msg) && data.data != null)
                    {
                        // Exchanges share the withdrawal progress event, but no withdrawal record
                        // is added.
                        DataClassHandler<CreditLocalData>.data.SetPtCount((int)data.data.current_coin);
                        EventSystem.S.Send(CreditEventID.OnCreditWithdrawProgressed);
                    }
                }, contact, comment);
            return true;
        }

        #endregion
        
        #region 邀请有礼
        
        /// <summary>
        /// 绑定邀请码
        /// </summary>
        /// <param name="code"></param>
        public void BindInviteCode(string code)
        {
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId))
                return;
            // The code is sent unchecked; HandleBindInviteCode applies the reward and shows the
            // result.
            m_HttpHandler.BindInviteCode(DataClassHandler<CreditLocalData>.data.userId,code,HandleBindInviteCode);
        }

        /// <summary>
        /// 请求查询邀请信息
        /// </summary>
        public void GetInviteRecord()
        {
            if(string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId))
                return;
            // Asks for the invitation record with fixed arguments: false, an empty string, 0 and
            // null.
            m_HttpHandler.GetInviteRecord(DataClassHandler<CreditLocalData>.data.userId, false, HandleGetInviteRecord, "", 0, null);
        }

        /// <summary>
        /// 处理绑定邀请码结果
        /// </summary>
        /// <param name="data"></param>
        private void HandleBindInviteCode(CreditHttpPortData.Bind_Invitation.DataReceive data)
        {
            if (IsResponeseCodeOk(data.code, data.msg) && data.data != null)
            {
                // Prefers the coin count inside the returned user object and falls back to
                // current_coin when the reply carries no user object.
                DataClassHandler<CreditLocalData>.data.SetPtCount(data.data.user == null ? data.data.current_coin : data.data.user.coin);
                // A positive award names the amount, e.g. award 50 shows "成功受邀,奖励50金币". Zero or
                // less shows only "成功受邀".
                FloatMessage.S.ShowMsg(data.data.award > 0 ? string.Format("成功受邀,奖励{0}金币", data.data.award) : "成功受邀");
                EventSystem.S.Send(CreditEventID.OnCreditInviteAward);
                return;
            }
            // A failed code has already shown its message through HandleCommonError.
            if (data.code == 0)
            {
                // This branch is reached only when the code is 0 but no payload came back, so
                // HandleCommonError showed nothing and the server message is shown here.
                UIMgr.S.OpenTopPanel(CreditUI.CreditCommonPopPanel, null, Uri.UnescapeDataString(data.msg));
            }
        }

        /// <summary>
        /// 处理邀请信息查询结果
        /// </summary>
        /// <param name="data"></param>
        private void HandleGetInviteRecord(CreditHttpPortData.Get_Invitation_Record.DataReceive data)
        {
            if (IsResponeseCodeOk(data.code, data.msg) && data.data != null)
            {
                // The event carries only the payload, while CreditJackpotData receives the whole
                // response.
                EventSystem.S.Send(CreditEventID.OnCreditInviteInfoFetched, data.data);
                DataClassHandler<CreditJackpotData>.data.UpdateInviteData(data);
            }
        }
        #endregion


        #region 通用用户数据存取

        /// <summary>
        ///   服务端储存数据接口
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="handler"></param>
        public void StoreUserData(string key, string value, Action<CreditHttpPortData.Store_Data.DataReceive> handler)
        {
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId))
                return;
            // The reply goes unchecked to the caller's handler, so the caller must test the code
            // itself.
            m_HttpHandler.StoreUserData(DataClassHandler<CreditLocalData>.data.userId, key, value, handler);
        }

        
        
        /// <summary>
        /// 服务端获取存储数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="handler"></param>
        public void RetrieveUserData(string key, Action<CreditHttpPortData.Retrieve_Data.DataReceive> handler)
        {
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId))
                return;
            // As with StoreUserData, error codes are not screened here and the common popup is not
            // shown.
            m_HttpHandler.RetrieveUserData(DataClassHandler<CreditLocalData>.data.userId, key, handler);
        }
        #endregion
        
        #region 活动相关接口


        /// <summary>
        /// 服务端查询活动状态
        /// </summary>              
        public void HandleActivityStatus(string ItemID, Action<CreditHttpPortData.Get_Prize_Status.DataReceive> handler)
        {
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId) ||
                string.IsNullOrEmpty(ItemID))
                return;
            // A stored account is required, yet only ItemID is sent with this request.
            m_HttpHandler.GetActivityStatus(ItemID,handler);
        }

        /// <summary>
        /// 服务端查询活动状态(多条)
        /// </summary>
        public void HandleActivitysStatus(string ItemID, Action<CreditHttpPortData.Get_Prizes_Status.DataReceive> handler)
        {
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId) ||
                string.IsNullOrEmpty(ItemID))
                return;
            // The multi-record variant of the status query, with the same guards and an unchecked
            // reply.
            m_HttpHandler.GetActivitysStatus(ItemID,handler);
        }

        /// <summary>
        /// 上报收集大奖
        /// </summary>       
        public void ReportCollectPrize(string ItemID, Action<CreditHttpPortData.Report_Collect_Prize.DataReceive> handler)
        {
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId)||
                string.IsNullOrEmpty(ItemID))
                return;
            // Unlike the status queries, this report sends the userId along with ItemID.
            m_HttpHandler.ReportCollectPrize(DataClassHandler<CreditLocalData>.data.userId,ItemID, handler);
        }

        /// <summary>
        /// 上报领取大奖
        /// </summary>
        public void ReportClaimPrize(string prize_id, Action<CreditHttpPortData.Report_Claim_Prize.DataReceive> handler)
        {
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId) || string.IsNullOrEmpty(prize_id))
                return;
            // Both the account and a non-empty prize_id are required before the claim is sent.
            m_HttpHandler.ReportClaimPrize(DataClassHandler<CreditLocalData>.data.userId, prize_id, handler);
        }
        #endregion
        
        #region 抽奖券

        /// <summary>
        /// 获取抽奖活动
        /// </summary>
        public void GetCouponActInfo(string actId, Action<CreditHttpPortData.Get_Coupon_Act_Info.DataReceive> handler)
        {
            // This request has no account guard, so coupon activity info can be fetched before
            // login.
            m_HttpHandler.GetCouponActInfo(actId, handler);
        }

        /// <summary>
        /// 获取抽奖活动券面值
        /// </summary>
        public void GetCouponActTickets(string actId, string pId, Action<CreditHttpPortData.Get_Coupon_Act_Tickets.DataReceive> handler)
        {
            // Also sent without an account guard; actId and pId are passed through unchecked.
            m_HttpHandler.GetCouponActTickets(actId, pId, handler);
        }

        /// <summary>
        /// 获取抽奖活动券
        /// </summary>
        public void RequestCouponTicket(string actId, string pId, string tId, Action<CreditHttpPortData.Request_Coupon_Ticket.DataReceive> handler)
        {
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId))
                return;
            // The stored userId is inserted between the activity ids and the ticket id when the
            // request is sent.
            m_HttpHandler.RequestCouponTicket(actId, pId, DataClassHandler<CreditLocalData>.data.userId, tId, handler);
        }

        /// <summary>
        /// 获取玩家抽奖券
        /// </summary>
        public void GetUserCouponTickets(string key, Action<CreditHttpPortData.Get_User_Coupon_Tickets.DataReceive> handler, int showUse = 0)
        {
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId))
                return;
            // showUse 0 sends null, and any other value sends "1"; for example, showUse 2 also
            // becomes "1".
            m_HttpHandler.GetUserCouponTickets(DataClassHandler<CreditLocalData>.data.userId, handler, showUse == 0 ? null : "1");
        }

        /// <summary>
        /// 抽奖券兑换提现
        /// </summary>
        public void CouponTicketWithdraw(string userId, string missionId, string realName, string idCard, string payRemark, string tId, Action<CreditHttpPortData.Coupon_Ticket_Withdraw.DataReceive> handler)
        {
            if(string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId)) 
                return;
            // The request is sent with the stored account ID, and the reply goes unchecked to the
            // caller's handler.
            m_HttpHandler.CouponTicketWithdraw(DataClassHandler<CreditLocalData>.data.userId, missionId, realName, idCard, payRemark, tId, handler);
        }

        #endregion
        
    }
}

/*
 * Each public method pairs an endpoint path with its named parameters and hands them to Send,
 * which sends them through RestClient and maps the reply text with LitJson onto the endpoint's
 * reply type. Params starts every parameter set with the device id from CreditServerMgr.
 * BuildRequest signs the sorted set, then puts it in the query string for GET or in a form body
 * otherwise. HealthCheck alone skips Send and reads one field from the raw JSON. Every request
 * shares one fixed timeout and one sign key from CreditHttpConfig.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using LitJson;
using Proyecto26;

namespace Ixberex
{
    /// <summary>
    /// Sends the credit requests to CreditHttpConfig.baseUrl. Every request carries the device id and
    /// a sign (hex MD5 of the params sorted by name as "k=v&amp;k=v" followed by the sign key). Replies
    /// are mapped onto CreditHttpPortData and handed to the callback on the main loop; a request
    /// that gets no reply sends OnCreditRequestTimeout (with the mission id for mission calls).
    /// </summary>
    public class CreditHttpHandler
    {
        /// <summary>
        /// Passed as RequestHelper.Timeout; a request that runs out of time goes down Send's
        /// failure path.
        /// </summary>
        private const int TIMEOUT = 10;

        public void HealthCheck(Action<string> ok, Action fail)
        {
            // Built directly rather than through Send, so failure reaches the fail callback
            // instead of raising OnCreditRequestTimeout; the only parameters are device_id and
            // sign.
            RestClient.Request(BuildRequest("GET", CreditHttpApiPath.HEALTH_CHECK, Params()), (err, res) =>
            {
                // Any error fails the check, even one that came with a body.
                if (err != null || res == null)
                {
                    fail?.Invoke();
                    return;
                }
                // The server answers its time in seconds.
                ok?.Invoke(JsonMapper.ToObject(res.Text)["data"]["time"].ToString());
            });
        }

        public void RegisterGuest(Action<CreditHttpPortData.UserDataReceive> handler)
        {
            // Guest registration with no account parameters; the overload below registers through
            // a WeChat code instead.
            Send("POST", CreditHttpApiPath.REGISTER_GUEST, Params(), handler);
        }

        public void RegisterGuest(string appId, string wxCode, Action<CreditHttpPortData.UserDataReceive> handler)
        {
            Send("POST", CreditHttpApiPath.REGISTER_GUEST_WECHAT, Params("app_id", appId, "code", wxCode), handler);
        }

        public void BindSocial(string appId, string userId, string code, string sns, Action<CreditHttpPortData.UserDataReceive> handler)
        {
            Send("POST", CreditHttpApiPath.BIND_SNS, Params("app_id", appId, "user_id", userId, "code", code, "sns", sns), handler);
        }

        public void GetUserInfo(string userId, Action<CreditHttpPortData.UserDataReceive> handler)
        {
            Send("GET", CreditHttpApiPath.GET_USER_INFO, Params("user_id", userId), handler);
        }

        public void RequstUserRanking(int count, Action<CreditHttpPortData.User_Ranking.DataReceive> handler, int needSNS, string condition = "coin")
        {
            // condition defaults to "coin"; needSNS is sent as given.
            Send("GET", CreditHttpApiPath.USER_RANKING, Params("count", count, "need_sns", needSNS, "condition", condition), handler);
        }

        public void RequestUserCancel(string userId, Action<CreditHttpPortData.User_Cancel.DataReceive> handler)
        {
            Send("POST", CreditHttpApiPath.USER_CANCEL, Params("user_id", userId), handler);
        }

        public void GetMissioninfo(string userId, Action<CreditHttpPortData.Get_Mission_Info.DataReceive> handler)
        {
            Send("GET", CreditHttpApiPath.GET_MISSION_INFO, Params("user_id", userId), handler);
        }

        public void MissionSubmit(string userId, string missionId, Action<CreditHttpPortData.Mission_Submit.DataReceive> handler, int bonus, int cost, int multiple)
        {
            // Passing missionId to Send is what attaches it to a failure event; calls without it,
            // such as GetWithdrawInfo, fail with no payload.
            Send("POST", CreditHttpApiPath.MISSION_SUBMIT, Params("user_id", userId, "mission_id", missionId, "bonus", bonus, "cost", cost, "multiple", multiple), handler, missionId);
        }

        public void MissionSubmitMultiple(string userId, string missionId, string recordId, Action<CreditHttpPortData.Mission_Submit_Multi.DataReceive> handler, int multiple)
        {
            Send("POST", CreditHttpApiPath.MISSION_SUBMIT_MULTIPLY, Params("user_id", userId, "mission_id", missionId, "record_id", recordId, "multiple", multiple), handler, missionId);
        }

        public void QueryMissionRecord(string userId, Action<CreditHttpPortData.Mission_Query.DataReceive> handler, string missionId, int days, int size, int index)
        {
            // A null missionId is left out of the query and also makes a lost reply raise the
            // timeout event with no payload.
            Send("GET", CreditHttpApiPath.MISSION_QUERY, Params("user_id", userId, "mission_id", missionId, "days", days, "size", size, "index", index), handler, missionId);
        }

        public void WithdrawRequest(string userId, string missionId, string realName, string cardId, Action<CreditHttpPortData.Withdraw_Request.DataReceive> handler, string payRemark, string comment)
        {
            Send("POST", CreditHttpApiPath.REQUEST_WITHDRAW, Params("user_id", userId, "mission_id", missionId, "real_name", realName, "card_id", cardId, "pay_remark", payRemark, "comment", comment), handler, missionId);
        }

        public void WithdrawRequest_WXPay(string userId, string missionId, Action<CreditHttpPortData.Withdraw_WxPay_Request.DataReceive> handler, string payRemark, string comment)
        {
            Send("POST", CreditHttpApiPath.REQUEST_WX_WITHDRAW, Params("user_id", userId, "mission_id", missionId, "pay_remark", payRemark, "comment", comment), handler, missionId);
        }

        public void GetWithdrawInfo(string userId, Action<CreditHttpPortData.Get_Withdraw_Info.DataReceive> handler)
        {
            Send("GET", CreditHttpApiPath.GET_WITHDRAW_INFO, Params("user_id", userId), handler);
        }

        public void RequestExchange(string userId, string giftId, string email, Action<CreditHttpPortData.Exchange_Request.DataReceive> handler, string contact, string comment)
        {
            Send("POST", CreditHttpApiPath.REQUEST_EXCHANGE, Params("user_id", userId, "gift_id", giftId, "email", email, "contact", contact, "comment", comment), handler);
        }

        public void BindInviteCode(string userId, string code, Action<CreditHttpPortData.Bind_Invitation.DataReceive> handler)
        {
            Send("POST", CreditHttpApiPath.BIND_INVITE, Params("user_id", userId, "code", code), handler);
        }

        public void GetInviteRecord(string userId, bool withRecords, Action<CreditHttpPortData.Get_Invitation_Record.DataReceive> handler, string nextId, int size, string[] fields)
        {
            // The bool goes out as 1 or 0 rather than True or False, and fields as one
            // comma-joined value, e.g. {"a","b"} becomes a,b; a null nextId or null fields is left
            // out.
            Send("GET", CreditHttpApiPath.GET_INVITE_RECORDS, Params("user_id", userId, "with_records", withRecords ? 1 : 0, "next_id", nextId, "size", size,
                "fields", fields == null ? null : string.Join(",", fields)), handler);
        }

        public void StoreUserData(string userId, string key, string value, Action<CreditHttpPortData.Store_Data.DataReceive> handler)
        {
            Send("POST", CreditHttpApiPath.STORE_DATA, Params("user_id", userId, "key", key, "value", value), handler);
        }

        public void RetrieveUserData(string userId, string key, Action<CreditHttpPortData.Retrieve_Data.DataReceive> handler)
        {
            Send("GET", CreditHttpApiPath.RETRIEVE_DATA, Params("user_id", userId, "key", key), handler);
        }

        public void GetActivityStatus(string itemId, Action<CreditHttpPortData.Get_Prize_Status.DataReceive> handler)
        {
            Send("GET", CreditHttpApiPath.GET_PRIZE_STATUS, Params("item_id", itemId), handler);
        }

        public void GetActivitysStatus(string itemId, Action<CreditHttpPortData.Get_Prizes_Status.DataReceive> handler)
        {
            Send("GET", CreditHttpApiPath.GET_PRIZES_STATUS, Params("item_id", itemId), handler);
        }

        public void ReportCollectPrize(string userId, string itemId, Action<CreditHttpPortData.Report_Collect_Prize.DataReceive> handler)
        {
            Send("POST", CreditHttpApiPath.REPORT_COLLECT_PRIZE, Params("user_id", userId, "item_id", itemId), handler);
        }

        public void ReportClaimPrize(string userId, string prizeId, Action<CreditHttpPortData.Report_Claim_Prize.DataReceive> handler)
        {
            // prizeId is sent under the name item_id.
            Send("POST", CreditHttpApiPath.REPORT_CLAIM_PRIZE, Params("user_id", userId, "item_id", prizeId), handler);
        }

        public void GetCouponActInfo(string actId, Action<CreditHttpPortData.Get_Coupon_Act_Info.DataReceive> handler)
        {
            Send("GET", CreditHttpApiPath.GET_COUPON_ACT_INFO, Params("act_id", actId), handler);
        }

        public void GetCouponActTickets(string actId, string pId, Action<CreditHttpPortData.Get_Coupon_Act_Tickets.DataReceive> handler)
        {
            Send("GET", CreditHttpApiPath.GET_COUPON_ACT_TICKETS, Params("act_id", actId, "p_id", pId), handler);
        }

        public void RequestCouponTicket(string actId, string pId, string userId, string tId, Action<CreditHttpPortData.Request_Coupon_Ticket.DataReceive> handler)
        {
            Send("POST", CreditHttpApiPath.REQUEST_COUPON_TICKET, Params("act_id", actId, "p_id", pId, "user_id", userId, "t_id", tId), handler);
        }

        public void GetUserCouponTickets(string userId, Action<CreditHttpPortData.Get_User_Coupon_Tickets.DataReceive> handler, string showUse)
        {
            // Sent as POST although it reads tickets, so its parameters travel in the form body.
            Send("POST", CreditHttpApiPath.GET_USER_COUPON_TICKETS, Params("user_id", userId, "show_use", showUse), handler);
        }

        public void CouponTicketWithdraw(string userId, string missionId, string realName, string idCard, string payRemark, string tId, Action<CreditHttpPortData.Coupon_Ticket_Withdraw.DataReceive> handler)
        {
            Send("POST", CreditHttpApiPath.COUPON_TICKET_WITHDRAW, Params("user_id", userId, "mission_id", missionId, "real_name", realName, "card_id", idCard, "pay_remark", payRemark, "t_id", tId), handler, missionId);
        }

        /// <summary>
        /// Name/value pairs plus the device id; null values are left out.
        /// </summary>
        private static SortedDictionary<string, string> Params(params object[] pairs)
        {
            // Ordinal order compares UTF-16 code units, so user_id sorts before username ('_' is
            // 0x5F, 'n' is 0x6E); the sign depends on this order.
            var ps = new SortedDictionary<string, string>(StringComparer.Ordinal);
            // Added before the pairs, so a pair named device_id would replace it.
            ps["device_id"] = CreditServerMgr.S.uuId;
            // Pairs run name, value, name, value; a trailing name with no value is dropped, and a
            // repeated name keeps its last value.
            for (int i = 0; i + 1 < pairs.Length; i += 2)
            {
                // Non-null values become strings through ToString, which is why callers turn bools
                // into 1 or 0 first.
                if (pairs[i + 1] != null)
                    ps[(string)pairs[i]] = pairs[i + 1].ToString();
            }
            return ps;
        }

        private static RequestHelper BuildRequest(string method, string path, SortedDictionary<string, string> ps)
        {
            // The sign input is the sorted, unescaped pairs followed by the key with no separator,
            // e.g. Params("user_id","u1","count",5) gives count=5&device_id=<uuId>&user_id=u1 and
            // then the key.
            string plain = string.Join("&", ps.Select(p => p.Key + "=" + p.Value)) + CreditHttpConfig.signKey;
            // MD5 gives 16 bytes, printed as 32 hex digits; ToHexString prints uppercase, so the
            // result is lowered. The sign is added after hashing, so it is not part of its own
            // input, and it lands in the caller's dictionary at its sorted place.
            ps["sign"] = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(plain))).ToLowerInvariant();
            // Escaping comes after signing, so the sign covers raw values: a value "a b" is hashed
            // as "a b" and sent as a%20b.
            string query = string.Join("&", ps.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value)));
            var helper = new RequestHelper()
            {
                Method = method,
                Uri = CreditHttpConfig.baseUrl + path,
                Timeout = TIMEOUT,
            };
            // GET carries the signed pairs in the URL; every other method sends the same text as a
            // form body.
            if (method == "GET")
            {
                helper.Uri += "?" + query;
            }
            else
            {
                helper.ContentType = "application/x-www-form-urlencoded";
                helper.BodyString = query;
            }
            return helper;
        }

        private void Send<T>(string method, string path, SortedDictionary<string, string> ps, Action<T> handler, string missionId = null)
        {
            RestClient.Request(BuildRequest(method, path, ps), (err, res) =>
            {
                // Only a missing reply or an empty body counts as failure; an error that still
                // brought a body goes on to the handler, so callers read code to tell success.
                if (res == null || string.IsNullOrEmpty(res.Text))
                {
                    // The log holds the path and the error text, or an empty string when only the
                    // body was missing.
                    Log.e("credit request failed: {0} {1}", path, err == null ? "" : err.Message);
                    if (missionId != null)
                        EventSystem.S.Send(CreditEventID.OnCreditRequestTimeout, missionId);
                    else
                        EventSystem.S.Send(CreditEventID.OnCreditRequestTimeout);
                    return;
                }
                // The body is mapped onto T by LitJson through field names, which is why the reply
                // classes use the server's names.
                handler?.Invoke(JsonMapper.ToObject<T>(res.Text));
            });
        }
    }
}

// Stand-in for the credit server and its remote-config KV service: an HttpListener on 127.0.0.1 keeping users, coins and records in memory.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using LitJson;

namespace CreditServer
{
    /// <summary>
    /// Serves the credit API (signed params, replies {code, msg, data}) and /v1/kv/{app}/{channel}/{key}.
    /// Every reply is computed from the request and the state kept while it runs.
    /// </summary>
    public static class Server
    {
        // Reply codes (the game's CreditResponseDataCode).
        private const int OK = 0, PARAM_INVALID = 1001, KEY_IS_EXISTS = 1002, NO_USER = 2001,
            DEVICE_ID_IS_CANCELED = 2003, INVALID_MISSION = 3001, MISSION_BONUS_MAX = 3002,
            MISSION_DAILY_COUNT = 3003, MISSION_GLOBAL_COUNT = 3004, INVALID_AMOUNT = 4001, NO_GIFT = 4002,
            NO_INVITATION = 5001, INVALID_INVITATION = 5002;

        private const double EXCHANGE_RATE = 10000;   // coins per yuan
        private const int BONUS_MAX = 100000;

        private class User
        {
            public string id, device_id, wechat_id, nickname, head_img_url, invitation_code, invited_by;
            public int coin;
            public bool cancelled;
            public Dictionary<string, string> store = new Dictionary<string, string>();
        }

        private class Record
        {
            public string id, user_id, mission_id;
            public int bonus;
            public bool multiplied;
            public DateTime time;
        }

        private class Mission
        {
            public string id, limit_type, name;
            public int limit, bonus, max_multiply;
        }

        private class Ticket
        {
            public string id, act_id, p_id, user_id;
            public bool used;
        }

        // Missions the server knows; any other id counts as a daily mission of DEFAULT_MISSION.
        private static readonly Mission[] MISSIONS = BuildMissions();
        private static readonly Mission DEFAULT_MISSION = new Mission() { limit_type = "daily", limit = 100, max_multiply = 2 };
        // Withdraw options: mission id, yuan, times per user.
        private static readonly (string id, double cash, int limit)[] WITHDRAWS =
            { ("new_man_mission", 0.3, 1), ("active_mission", 5, 1), ("share_mission", 10, 1), ("cash_100", 100, 1), ("cash_1", 1, 10) };
        // Little cash payouts of the wheel (the game's Cash table): paid like a withdraw, not listed among the options.
        private static readonly (string id, double cash, int limit)[] LITTLE_CASH = { ("little_cash_1", 0.3, 1), ("little_cash_2", 0.5, 1), ("little_cash_3", 1, 1) };
        private static readonly Dictionary<string, int> GIFTS = new Dictionary<string, int>() { { "gift_phone", 2000000 }, { "gift_coupon", 50000 } };

        private static HttpListener s_Listener;
        private static string s_SignKey;
        private static JsonData s_RemoteConf;
        private static readonly object s_Lock = new object();
        private static List<User> s_Users;
        private static List<Record> s_Records;
        private static List<(string user_id, string mission_id, double cash)> s_Withdraws;
        private static Dictionary<string, HashSet<string>> s_Collected, s_Claimed;
        private static List<Ticket> s_Tickets;

        public static int Port { get; private set; }

        private static Mission[] BuildMissions()
        {
            var lst = new List<Mission>();
            void Add(string id, string type, int limit, int bonus, string name) =>
                lst.Add(new Mission() { id = id, limit_type = type, limit = limit, bonus = bonus, name = name, max_multiply = 2 });
            Add("first_bonus", "global", 1, 3000, "新人红包");
            Add("initial_coin", "global", 1, 1000, "初始金币");
            for (int i = 1; i <= 7; i++)
                Add("sign_" + i, "global", 1, i < 7 ? 100 * i : 1000, "签到第" + i + "天");
            for (int i = 1; i <= 10; i++)
                Add("draw_sign" + i, "global", 1, 0, "提现签到第" + i + "天");
            Add("daily_clear", "daily", 1, 500, "完成全部任务");
            Add("daily_bigbonus", "daily", 1, 300, "每日大奖");
            Add("daily_share", "daily", 3, 200, "分享");
            Add("daily_videoreward", "daily", 10, 100, "看视频");
            Add("daily_roulette", "daily", 10, 100, "转盘");
            Add("daily_popcoin", "daily", 20, 50, "弹出金币");
            Add("luck", "daily", 20, 50, "掉落金币");
            Add("egg", "daily", 20, 50, "砸金蛋");
            // Red packs: one mission a coin band of the game's CoinsReward table.
            for (int i = 0; i < 5; i++)
            {
                Add("level_red_" + i, "daily", 500, 100, "过关红包");
                Add("pop_red_" + i, "daily", 50, 100, "弹窗红包");
            }
            Add("act_chancevideo", "daily", 10, 0, "看视频得次数");
            Add("act_chancedaily", "daily", 1, 0, "每日次数");
            Add("act_coinsbox", "daily", 1, 0, "金币宝箱");
            // Amounts the game's tables give the missions it submits without one (creditAchievement, creditJackpotItem).
            Add("achieve_sign", "global", 1, 1000, "累计签到");
            Add("achieve_video", "global", 1, 1000, "累计看视频");
            Add("achieve_draw", "global", 1, 1000, "累计扭蛋");
            Add("act_coin1", "daily", 100, 100, "金币x100");
            Add("act_coin2", "daily", 100, 500, "金币x500");
            Add("act_prize_phone", "daily", 1, 0, "手机");
            return lst.ToArray();
        }

        /// <summary>
        /// Starts with empty state on the port (m_BaseUrl) and with the sign key (m_SignKey) of CreditHttpConfig.asset;
        /// remote config from remote_config.json beside the assembly.
        /// </summary>
        public static void StartFromAsset(string assetPath)
        {
            JsonData fields = JsonMapper.ToObject(File.ReadAllText(assetPath))["fields"];
            Port = new Uri(fields["m_BaseUrl"].ToString()).Port;
            s_SignKey = fields["m_SignKey"].ToString();
            s_RemoteConf = JsonMapper.ToObject(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "remote_config.json")));
            s_Users = new List<User>();
            s_Records = new List<Record>();
            s_Withdraws = new List<(string, string, double)>();
            s_Collected = new Dictionary<string, HashSet<string>>();
            s_Claimed = new Dictionary<string, HashSet<string>>();
            s_Tickets = new List<Ticket>();
            s_Listener = new HttpListener();
            s_Listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            s_Listener.Start();
            HttpListener listener = s_Listener;
            new Thread(() => Serve(listener)) { IsBackground = true }.Start();
        }

        public static void Stop()
        {
            s_Listener?.Close();
            s_Listener = null;
        }

        /// <summary>
        /// The coins of a user, null when the server has no such user (for tests).
        /// </summary>
        public static int? CoinsOf(string userId)
        {
            lock (s_Lock)
            {
                return s_Users.FirstOrDefault(x => x.id == userId)?.coin;
            }
        }

        private static void Serve(HttpListener listener)
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                string body;
                int status = 200;
                lock (s_Lock)
                {
                    body = Handle(ctx.Request, ref status);
                }
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = "application/json; charset=utf-8";
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        private static string Handle(HttpListenerRequest req, ref int status)
        {
            string path = req.Url.AbsolutePath;
            Match kv = Regex.Match(path, "^/v1/kv/[^/]+/[^/]+/([^/]+)$");
            if (kv.Success)
            {
                JsonData value = LookupConf(kv.Groups[1].Value);
                if (value == null)
                {
                    status = 404;
                    return "";
                }
                return value.IsString ? value.ToString() : value.ToJson();
            }
            NameValueCollection p = HttpUtility.ParseQueryString(req.Url.Query);
            if (req.HttpMethod == "POST")
            {
                using var reader = new StreamReader(req.InputStream, Encoding.UTF8);
                p.Add(HttpUtility.ParseQueryString(reader.ReadToEnd()));
            }
            if (!SignOk(p))
                return Reply(PARAM_INVALID, "sign error");
            return Route(path, p);
        }

        private static JsonData LookupConf(string key)
        {
            return s_RemoteConf.ContainsKey(key) ? s_RemoteConf[key] : null;
        }

        private static bool SignOk(NameValueCollection p)
        {
            string plain = string.Join("&", p.AllKeys.Where(k => k != "sign").OrderBy(k => k, StringComparer.Ordinal).Select(k => k + "=" + p[k])) + s_SignKey;
            return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(plain))).ToLowerInvariant() == p["sign"];
        }

        private static string Reply(int code, string msg, object data = null)
        {
            return JsonMapper.ToJson(new Dictionary<string, object>() { { "code", code }, { "msg", Uri.EscapeDataString(msg) }, { "data", data } });
        }

        private static string Route(string path, NameValueCollection p)
        {
            switch (path)
            {
                case "/common/api/v1/health_check":
                    return Reply(OK, "ok", new Dictionary<string, object>() { { "time", DateTimeOffset.UtcNow.ToUnixTimeSeconds() } });
                case "/app_login/api/v1/register":
                    return Reply(OK, "ok", UserJson(s_Users.LastOrDefault(x => x.device_id == p["device_id"] && !x.cancelled) ?? NewUser(p["device_id"], null)));
                case "/app_login/api/v1/register_by_wechat":
                    {
                        string wx = WechatId(p["code"]);
                        return Reply(OK, "ok", UserJson(s_Users.FirstOrDefault(x => x.wechat_id == wx && !x.cancelled) ?? NewUser(p["device_id"], wx)));
                    }
                case "/app_login/api/v1/user_ranking":
                    {
                        // The game asks for the coin ranking of all users
                        var rows = s_Users.Where(x => !x.cancelled).OrderByDescending(x => x.coin)
                            .Take(int.Parse(p["count"])).Select(x => new Dictionary<string, object>() { { "id", x.id }, { "name", x.nickname }, { "coin", x.coin } });
                        return Reply(OK, "ok", rows.ToList());
                    }
                case "/coupon/api/v1/activity_info":
                    return Reply(OK, "ok", new Dictionary<string, object>() { { "act_id", p["act_id"] }, { "issued", s_Tickets.Count(t => t.act_id == p["act_id"]) } });
                case "/coupon/api/v1/activity_tickets":
                    return Reply(OK, "ok", s_Tickets.Where(t => t.act_id == p["act_id"] && t.p_id == p["p_id"]).Select(TicketJson).ToList());
                case "/activity/api/v1/get_prize_status":
                    return Reply(OK, "ok", PrizeJson(p["item_id"]));
                case "/activity/api/v1/get_prizes_status":
                    return Reply(OK, "ok", p["item_id"].Split(',').Select(PrizeJson).ToList());
            }
            User u = s_Users.FirstOrDefault(x => x.id == p["user_id"]);
            if (u == null)
                return Reply(NO_USER, "用户不存在");
            if (u.cancelled)
                return Reply(DEVICE_ID_IS_CANCELED, "该账号已注销");
            switch (path)
            {
                case "/app_login/api/v1/user_info":
                    return Reply(OK, "ok", UserJson(u));
                case "/app_login/api/v1/bind":
                    {
                        string wx = WechatId(p["code"]);
                        if (s_Users.Any(x => x != u && x.wechat_id == wx && !x.cancelled))
                            return Reply(KEY_IS_EXISTS, "该微信已绑定其他账号");
                        u.wechat_id = wx;
                        u.nickname = "微信用户" + u.id;
                        return Reply(OK, "ok", UserJson(u));
                    }
                case "/app_login/api/v1/cancel":
                    u.cancelled = true;
                    return Reply(OK, "ok", UserJson(u));
                case "/app_login/api/v1/store_data":
                    u.store[p["key"]] = p["value"];
                    return Reply(OK, "ok", new Dictionary<string, object>() { { "key", p["key"] }, { "value", p["value"] } });
                case "/app_login/api/v1/retrieve_data":
                    return Reply(OK, "ok", new Dictionary<string, object>() { { "key", p["key"] }, { "value", u.store.GetValueOrDefault(p["key"]) } });
                case "/mission/api/v1/get_info":
                    return Reply(OK, "ok", MISSIONS.Select(m => new Dictionary<string, object>() {
                        { "id", m.id }, { "limit_type", m.limit_type }, { "bonus", (double)m.bonus }, { "name", m.name }, { "max_multiply", m.max_multiply } }).ToList());
                case "/mission/api/v1/submit":
                    return SubmitMission(u, p["mission_id"], int.Parse(p["bonus"]), int.Parse(p["cost"]), int.Parse(p["multiple"]));
                case "/mission/api/v1/multiply":
                    {
                        Record r = s_Records.FirstOrDefault(x => x.id == p["record_id"] && x.user_id == u.id && x.mission_id == p["mission_id"]);
                        int multiple = int.Parse(p["multiple"]);
                        if (r == null || r.multiplied || multiple < 1 || multiple > FindMission(r.mission_id).max_multiply)
                            return Reply(INVALID_MISSION, "无法翻倍");
                        u.coin += r.bonus * (multiple - 1);
                        r.bonus *= multiple;
                        r.multiplied = true;
                        return Reply(OK, "ok", new Dictionary<string, object>() { { "current_coin", u.coin }, { "record", RecordJson(r) } });
                    }
                case "/mission/api/v1/query":
                    {
                        int days = int.Parse(p["days"]), size = int.Parse(p["size"]), index = int.Parse(p["index"]);
                        var rs = s_Records.Where(x => x.user_id == u.id && (p["mission_id"] == null || x.mission_id == p["mission_id"])
                            && (days <= 0 || x.time.Date > DateTime.Now.Date.AddDays(-days))).ToList();
                        return Reply(OK, "ok", new Dictionary<string, object>() { { "total", rs.Count },
                            { "records", rs.Skip((index - 1) * size).Take(size).Select(RecordJson).ToList() } });
                    }
                case "/withdraw/api/v1/get_info":
                    return Reply(OK, "ok", new Dictionary<string, object>() { { "today_exchange_rate", EXCHANGE_RATE }, { "items", WITHDRAWS.Select(w =>
                    {
                        int left = w.limit - s_Withdraws.Count(x => x.user_id == u.id && x.mission_id == w.id);
                        return new Dictionary<string, object>() { { "mission_id", w.id }, { "cash", w.cash }, { "points", (int)(w.cash * EXCHANGE_RATE) }, { "limit", left }, { "close", left <= 0 } };
                    }).ToList() } });
                case "/withdraw/api/v1/request_withdraw":
                    if (string.IsNullOrEmpty(p["real_name"]) || string.IsNullOrEmpty(p["card_id"]))
                        return Reply(PARAM_INVALID, "请填写姓名和身份证号");
                    return Withdraw(u, p["mission_id"]);
                case "/withdraw/api/v1/request_wxpay_withdraw":
                    if (u.wechat_id == null)
                        return Reply(PARAM_INVALID, "请先绑定微信");
                    return Withdraw(u, p["mission_id"]);
                case "/withdraw/api/v1/request_exchange":
                    {
                        if (!GIFTS.TryGetValue(p["gift_id"] ?? "", out int points))
                            return Reply(NO_GIFT, "礼品不存在");
                        if (u.coin < points)
                            return Reply(INVALID_AMOUNT, "金币不足");
                        u.coin -= points;
                        return Reply(OK, "ok", new Dictionary<string, object>() { { "current_coin", u.coin } });
                    }
                case "/invitation/api/v1/bind_invitation_code":
                    {
                        User inviter = s_Users.FirstOrDefault(x => x.invitation_code == p["code"] && !x.cancelled);
                        if (inviter == null)
                            return Reply(NO_INVITATION, "邀请码不存在");
                        if (inviter == u || u.invited_by != null)
                            return Reply(INVALID_INVITATION, "邀请码无效");
                        int award = (int)LookupConf("invitation")["award"];
                        u.invited_by = inviter.id;
                        u.coin += award;
                        return Reply(OK, "ok", new Dictionary<string, object>() { { "user", UserJson(u) }, { "current_coin", u.coin }, { "award", award } });
                    }
                case "/invitation/api/v1/get_invitation_records":
                    {
                        int coinNeed = (int)LookupConf("invitation")["inviteCoinNeed"];
                        var invitees = s_Users.Where(x => x.invited_by == u.id).ToList();
                        return Reply(OK, "ok", new Dictionary<string, object>() { { "total", invitees.Count }, { "valid", invitees.Count(x => x.coin >= coinNeed) } });
                    }
                case "/activity/api/v1/report_collect_prize":
                    Users(s_Collected, p["item_id"]).Add(u.id);
                    return Reply(OK, "ok", PrizeJson(p["item_id"]));
                case "/activity/api/v1/report_claim_prize":
                    if (!Users(s_Collected, p["item_id"]).Contains(u.id) || !Users(s_Claimed, p["item_id"]).Add(u.id))
                        return Reply(NO_GIFT, "没有可领取的奖品");
                    return Reply(OK, "ok", PrizeJson(p["item_id"]));
                case "/coupon/api/v1/request_ticket":
                    {
                        var t = new Ticket() { id = p["t_id"] ?? "t" + (s_Tickets.Count + 1), act_id = p["act_id"], p_id = p["p_id"], user_id = u.id };
                        if (s_Tickets.Any(x => x.id == t.id))
                            return Reply(KEY_IS_EXISTS, "券已领取");
                        s_Tickets.Add(t);
                        return Reply(OK, "ok", TicketJson(t));
                    }
                case "/coupon/api/v1/get_user_tickets":
                    return Reply(OK, "ok", s_Tickets.Where(t => t.user_id == u.id && (p["show_use"] == "1" || !t.used)).Select(TicketJson).ToList());
                case "/withdraw/api/v1/ticket_withdraw":
                    {
                        Ticket t = s_Tickets.FirstOrDefault(x => x.id == p["t_id"] && x.user_id == u.id && !x.used);
                        if (t == null)
                            return Reply(NO_GIFT, "券不可用");
                        t.used = true;
                        s_Withdraws.Add((u.id, p["mission_id"], 0));
                        return Reply(OK, "ok", TicketJson(t));
                    }
            }
            return Reply(PARAM_INVALID, "unknown path " + path);
        }

        /// <summary>
        /// Adds bonus (the client's, else the mission's) times multiple, less cost, within the mission's limits.
        /// </summary>
        private static string SubmitMission(User u, string missionId, int bonus, int cost, int multiple)
        {
            Mission m = FindMission(missionId);
            var done = s_Records.Where(x => x.user_id == u.id && x.mission_id == missionId).ToList();
            if (m.limit_type == "daily" && done.Count(x => x.time.Date == DateTime.Now.Date) >= m.limit)
                return Reply(MISSION_DAILY_COUNT, "今日次数已用完");
            if (m.limit_type == "global" && done.Count >= m.limit)
                return Reply(MISSION_GLOBAL_COUNT, "任务次数已用完");
            int amount = (bonus > 0 ? bonus : m.bonus) * multiple;
            if (amount > BONUS_MAX || multiple < 1 || multiple > m.max_multiply)
                return Reply(MISSION_BONUS_MAX, "奖励超过上限");
            if (u.coin + amount - cost < 0)
                return Reply(INVALID_AMOUNT, "金币不足");
            u.coin += amount - cost;
            var r = new Record() { id = "r" + (s_Records.Count + 1), user_id = u.id, mission_id = missionId, bonus = amount, time = DateTime.Now };
            s_Records.Add(r);
            return Reply(OK, "ok", new Dictionary<string, object>() { { "current_coin", u.coin }, { "record", RecordJson(r) } });
        }

        private static string Withdraw(User u, string missionId)
        {
            var w = WITHDRAWS.Concat(LITTLE_CASH).FirstOrDefault(x => x.id == missionId);
            if (w.id == null)
                return Reply(INVALID_MISSION, "提现项不存在");
            if (s_Withdraws.Count(x => x.user_id == u.id && x.mission_id == missionId) >= w.limit)
                return Reply(MISSION_GLOBAL_COUNT, "提现次数已用完");
            int points = (int)(w.cash * EXCHANGE_RATE);
            if (u.coin < points)
                return Reply(INVALID_AMOUNT, "金币不足");
            u.coin -= points;
            s_Withdraws.Add((u.id, missionId, w.cash));
            return Reply(OK, "ok", new Dictionary<string, object>() { { "current_coin", u.coin } });
        }

        /// <summary>
        /// The rule of a mission id, a "stageN_" prefix left out.
        /// </summary>
        private static Mission FindMission(string missionId)
        {
            string id = Regex.Replace(missionId, "^stage\\d+_", "");
            return MISSIONS.FirstOrDefault(x => x.id == id) ?? DEFAULT_MISSION;
        }

        private static User NewUser(string deviceId, string wechatId)
        {
            int n = 100001 + s_Users.Count;
            var u = new User()
            {
                id = n.ToString(), device_id = deviceId, wechat_id = wechatId, nickname = (wechatId == null ? "游客" : "微信用户") + n,
                head_img_url = "", invitation_code = Convert.ToString(n * 7919L % 2176782336L, 16).ToUpperInvariant()
            };
            s_Users.Add(u);
            return u;
        }

        // The WeChat stand-in's auth code names the WeChat account it was issued for.
        private static string WechatId(string code)
        {
            return "wx_" + code;
        }

        private static HashSet<string> Users(Dictionary<string, HashSet<string>> map, string itemId)
        {
            if (!map.TryGetValue(itemId ?? "", out var set))
                map[itemId ?? ""] = set = new HashSet<string>();
            return set;
        }

        private static object UserJson(User u)
        {
            return new Dictionary<string, object>() { { "id", u.id }, { "coin", u.coin }, { "device_id", u.device_id }, { "wechat_id", u.wechat_id },
                { "nickname", u.nickname }, { "head_img_url", u.head_img_url }, { "invitation_code", u.invitation_code } };
        }

        private static object RecordJson(Record r)
        {
            return new Dictionary<string, object>() { { "id", r.id }, { "mission_id", r.mission_id }, { "bonus", r.bonus } };
        }

        private static object TicketJson(Ticket t)
        {
            return new Dictionary<string, object>() { { "id", t.id }, { "act_id", t.act_id }, { "p_id", t.p_id }, { "user_id", t.user_id }, { "used", t.used } };
        }

        private static object PrizeJson(string itemId)
        {
            return new Dictionary<string, object>() { { "item_id", itemId }, { "collected", Users(s_Collected, itemId).Count }, { "claimed", Users(s_Claimed, itemId).Count } };
        }
    }
}

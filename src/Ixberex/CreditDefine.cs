/*
 * Holds shared constants: local save keys, remote config keys, mission ids and prefixes, reward
 * type names, keys for prize recipient details, limits, and result message texts. None of it has
 * behavior. Other code looks values up by these names, so changing a string's value changes which
 * saved key, config entry or mission id that code matches. Only the names are fixed for callers;
 * the values are what gets stored or sent.
 */
namespace Ixberex
{
    public class CreditDefine
    {
        //Local Save Key
        public const string USERID_TEMP_SAVE_KEY = "userid_temp_save_key";
        public const string WXID_TEMP_SAVE_KEY = "wxid_temp_save_key";
        public const string SIGN_DAY_KEY = "Creditest_StartDate";

        //Config
        public const string EVT_SHARE = "Credit_Share";
        public const string GAS_DURATION = "GAS_DURATION";
        public const string DAILY_DRAW_LIMIT = "DAILY_DRAW_LIMIT";
        public const string DAILY_BREAK_DRAW_LIMIT = "DAILY_BREAK_DRAW_LIMIT";
        public const string DRAW_AD_COUNT = "DRAW_AD_COUNT";
        public const string DAILY_DROP_COUNT = "DAILY_DROP_COUNT";
        public const string DAILY_DROP_DELAY = "DAILY_DROP_DELAY";
        public const string DAILY_POP_COUNT = "DAILY_POP_COUNT";
        public const string TASK_DOUBLE_LIMIT_TIME = "TASK_DOUBLE_LIMIT_TIME";
        public const string DEFAULT_CURRENCY_RATIO = "DEFAULT_CURRENCY_RATIO";
        public const string INIT_GAS = "INIT_GAS";
        public const string INIT_COIN = "INIT_COIN";
        public const string FREE_GAS_RATIO = "FREE_GAS_RATIO";

        /// <summary>
        /// The three arrays have four, five and five entries, so an index valid for the last two
        /// can be out of range here. Being readonly stops reassigning the array, but its elements
        /// can still be changed at run time, and that would affect every reader.
        /// </summary>
        public static readonly int[] CREDIT_COIN_DAMPINGS = new int[] { 350000, 450000, 550000, 650000 };
        public static readonly float[] CREDIT_COINRANDOM_DAMPINGS = new float[] { 1f, 0.8f, 0.5f, 0.25f, 0.125f };
        public static readonly int[] CREDIT_BREAK_EGG_REWARD = new int[] { 50, 40, 30, 20, 10 };

        //Logic
        public const string MOCK_APP_ID = "mock_appid";
        //Social
        public const string SOCIAL_WECHAT = "wechat";

        //----------------Mission-----------------
        //每日任务标识
        public const string MISSION_DAILY_CLEAR_BONUS = "daily_clear";
        public const string MISSION_DAILY_BONUS = "daily_bigbonus";
        public const string MISSION_DAILY_SHARE = "daily_share";
        public const string MISSION_DAILY_VIDEO = "daily_videoreward";
        public const string MISSION_DAILY_SPIN = "daily_roulette";

        public const string MISSION_INIT_COIN = "initial_coin";

        /// <summary>
        /// MISSION_SIGN, MISSION_ACTIVITY_WITHDRAW and MISSION_JACKPOT end in an underscore and
        /// read as prefixes; the act_ ids below start with the MISSION_JACKPOT value.
        /// </summary>
        public const string MISSION_SIGN = "sign_";

        public const string MISSION_ACTIVITY_WITHDRAW = "activity_";

        public const string MISSION_WITHDRAW_SIGN = "draw_sign";

        /// <summary>
        /// The stored id "luck" does not follow the daily_ pattern of the other daily missions, so
        /// search by value when tracing it.
        /// </summary>
        public const string MISSION_DAILY_DROPCOIN = "luck";
        public const string MISSION_DAILY_POPCOIN = "daily_popcoin";
        public const string MISSION_EGG = "egg";

        public const string MISSION_JACKPOT = "act_";
        public const string MISSION_JACKPOT_VIDEO_CHANCE = "act_chancevideo";
        public const string MISSION_JACKPOT_CHANCE = "act_chancedaily";
        public const string MISSION_JACKPOT_COINBAG = "act_coinsbox";


        //任务类型 全局/每日
        public const string MISSION_TYPE_GLOBAL = "global";
        public const string MISSION_TYPE_DAILY = "daily";
        //----------------Mission-----------------

        public const string CREDIT_COIN = "coin";
        public const string CREDIT_CASH = "cash";

        //临时奖品信息key
        public const string ACT_PRIZEINFO_NAME = "act_prize_info_realname";
        public const string ACT_PRIZEINFO_ADDR = "act_prize_info_addr";
        public const string ACT_PRIZEINFO_PHONE = "act_prize_info_phonenum";
        public const string ACT_PRIZEINFO_COMMENT = "act_prize_info_comment";

        //排行榜默认名次数量
        public const int RANKING_DEFAULT_COUNT = 50;

        //提现签到所需时间及天数
        public const int WITHDRAW_SIGN_PLAYTIME_NEED = 10;
        public const int WITHDRAW_SIGN_DAY_NEED = 10;

        /// <summary>
        /// Chinese result message texts, one per outcome of an operation; the Chinese comments
        /// above some of them group them by cause.
        /// </summary>
        public const string CODE_OK = "操作成功";
        public const string CODE_ERR = "操作失败";
        public const string CODE_ERR_PARAM = "参数错误";
        public const string CODE_ERR_SIGN = "签名错误";
        public const string CODE_ERR_SERVER = "服务器错误";
        //总量不足
        public const string CODE_MISSION_GLOBAL_COUNT = "这个任务奖励已经领取过啦";
        //签到达上限
        public const string CODE_MISSION_SIGNED = "今天已经签过到啦,请勿重复签到";
        //每日领取达上限
        public const string CODE_MISSION_DAILY_COUNT = "当前奖励超出每日领取次数上限";
        public const string CODE_MISSION_DAYS_INTERVAL = "超出最短天数间隔限制";
        public const string CODE_MISSION_MINUTES_INTERVAL = "超出最短分钟数间隔限制";
        //每日任务奖励上限
        public const string CODE_MISSION_DAILY_BONUS = "超出当日任务奖励限额";
        public const string CODE_MISSION_BONUS_MAX = "超出限额";
        public const string CODE_MISSION_REQUEST_TIMEOUT = "网络请求超时，请重试";
        //翻倍已经翻倍过
        public const string CODE_MULTIPLY_TWICE = "已经翻倍过了";
        public const string CODE_MULTIPLY_TIMEOUT = "已过可翻倍时间";
        public const string CODE_MULTIPLY_UNSUPPORTED = "奖励不支持翻倍";
        public const string CODE_MULTIPLY_TOO_BIG = "翻倍倍数异常";
        public const string CODE_MULTIPLY_ZERO_BONUS = "奖励为0,不可翻倍";

        public const double DRAW_PHONE_PIECE_MAX_NUM = 9.8;

        /// <summary>
        /// Draw type names for the phone and TV prizes.
        /// </summary>
        public const string DRAW_TYPE_PHONE = "phone";
        public const string DRAW_TYPE_TV = "tv";

        
    }
}

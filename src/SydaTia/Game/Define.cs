namespace SydaTia.Game
{
    /// <summary>
    /// Constant keys and limits shared by the game code; LevelData reads MAX_LEVEL_CONF_COUNT.
    /// </summary>
    public class Define
    {
        /// <summary>
        ///  retenion do day2卡点
        /// </summary>
        public const string HAS_RETENTION = "retention_flag_day1";
        public const int LONG_SCREEN_OFFSET_TOP = 60;
        public const int LONG_SCREEN_OFFSET_BOTTOM = 15;


        /// <summary>
        /// 自己本地的游戏开始埋点
        /// </summary>
        public const string START_GAME = "StartGaming";
        /// <summary>
        ///  震动开关
        /// </summary>
        public const string BUZZ_STATE = "Buzz_State";
        /// <summary>
        /// 震屏开关
        /// </summary>
        public const string SHAKE_STATE = "Shake_State";

        public const string EVT_SHARE = "ShareGameLink";
        /// <summary>
        /// singleTable
        /// </summary>
        public const string SINGLR_TABLE = "SingleTable";

        /// <summary>
        /// 广告
        /// </summary>
        public const string AD_PLACEMENT_REWARD = "MainReward";
        public const string AD_PLACEMENT_INTER = "MainInter";
        /// <summary>
        /// 最大配表关卡数
        /// </summary>
        public const int MAX_LEVEL_CONF_COUNT = 50;
        /// <summary>
        /// 最大随机关卡数
        /// </summary>
        public const int MAX_LEVEL_BY_QUE = 30;
        public const string SIGN_DAY_KEY = "Gameplay_StartDate";


    }

}

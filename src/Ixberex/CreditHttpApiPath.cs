namespace Ixberex
{
    /// <summary>
    /// Relative endpoint paths on the rewards server. Each path is appended to a base address held
    /// elsewhere. The trailing notes record whether the server expects GET or POST for that
    /// endpoint.
    /// </summary>
    public class CreditHttpApiPath
    {
        public const string REGISTER_GUEST = "/app_login/api/v1/register";   // post 请求
        public const string REGISTER_GUEST_SNS = "/app_login/api/v1/register_by_sns";   // post 请求
        public const string REGISTER_GUEST_WECHAT = "/app_login/api/v1/register_by_wechat";   // post 请求
        public const string GET_USER_INFO = "/app_login/api/v1/user_info";      // get请求
        public const string BIND_SNS = "/app_login/api/v1/bind";                // post 请求    
        public const string BIND_SNS_CHECK = "/app_login/api/v1/bind_check";  // get 请求    
        public const string USER_CANCEL = "/app_login/api/v1/cancel";           // post 请求   
        public const string USER_RANKING = "/app_login/api/v1/user_ranking";    // get 请求

        //提交排行参数
        public const string RANKING_REPORT = "/ranking/api/v1/report_param";        // post 请求
        /// <summary>
        /// This path has no method note, so check the server before choosing GET or POST for it.
        /// </summary>
        public const string RANKING_GET = "/ranking/api/v1/get_list";

        public const string BIND_INVITE = "/invitation/api/v1/bind_invitation_code";  // post 请求
        public const string GET_INVITE_RECORDS = "/invitation/api/v1/get_invitation_records";  // get 请求

        public const string GET_MISSION_INFO = "/mission/api/v1/get_info";      // get请求
        public const string MISSION_SUBMIT = "/mission/api/v1/submit";          // post 请求
        public const string MISSION_SUBMIT_MULTIPLY = "/mission/api/v1/multiply";          // post 请求
        public const string MISSION_QUERY = "/mission/api/v1/query";           // get 请求
        public const string MISSION_COUNT = "/mission/api/v1/count";            // get 请求

        public const string GET_WITHDRAW_INFO = "/withdraw/api/v1/get_info";      // get请求
        public const string REQUEST_WITHDRAW = "/withdraw/api/v1/request_withdraw";    // post 请求
        public const string REQUEST_EXCHANGE = "/withdraw/api/v1/request_exchange";    // post 请求

        /// <summary>
        /// This path also has no method note. Confirm the method on the server before use.
        /// </summary>
        public const string REQUEST_WX_WITHDRAW = "/withdraw/api/v1/request_wxpay_withdraw";
        public const string STORE_DATA = "/app_login/api/v1/store_data";        // post 请求
        public const string RETRIEVE_DATA = "/app_login/api/v1/retrieve_data";  // get 请求




        public const string GET_PRIZE_STATUS = "/activity/api/v1/get_prize_status";     // get 请求
        public const string GET_PRIZES_STATUS = "/activity/api/v1/get_prizes_status";     // get 请求
        public const string REPORT_COLLECT_PRIZE = "/activity/api/v1/report_collect_prize";     //post 请求
        public const string REPORT_CLAIM_PRIZE = "/activity/api/v1/report_claim_prize";     //post 请求

        public const string GET_ACTIVITY_CONF = "/activity/api/v1/get_activity_config";     // get 请求
        public const string GET_ACTIVITY_USER_ACCOUNT = "/activity/api/v1/get_user_account";     // get 请求
        public const string GET_ACTIVITY_USER_RECORDS = "/activity/api/v1/get_user_records";     // get 请求

        public const string DRAW_ACITIVITY_CASH = "/activity/api/v1/draw_activity_cash";     // post 请求
        public const string REQUEST_ACTIVITY_WITHDRAW = "/activity/api/v1/request_withdraw";     // post 请求
        public const string GET_ACTIVITY_WITHDRAW_RECORDS = "/activity/api/v1/get_withdraw_records";     // get 请求


        //优惠券
        public const string GET_COUPON_ACT_INFO = "/coupon/api/v1/activity_info";     // get 请求
        public const string GET_COUPON_ACT_TICKETS = "/coupon/api/v1/activity_tickets";     // get 请求
        public const string REQUEST_COUPON_TICKET = "/coupon/api/v1/request_ticket";     // post 请求
        public const string GET_USER_COUPON_TICKETS = "/coupon/api/v1/get_user_tickets";     // post 请求
        /// <summary>
        /// This coupon withdrawal path lives under the withdraw service, not the coupon service
        /// listed around it.
        /// </summary>
        public const string COUPON_TICKET_WITHDRAW = "/withdraw/api/v1/ticket_withdraw";    // post 请求


        //接口普通请求-》健康检查
        public const string HEALTH_CHECK = "/common/api/v1/health_check";     // get 请求

        /// <summary>
        /// The {{dealer_id}} placeholder is literal text in this constant. A caller must substitute
        /// it before sending the request.
        /// </summary>
        public const string MOCK_ACCOUNT = "/mock/yzh/api/v1/callback/{{dealer_id}}";     // get 请求

        public const string SHUMEI_REPORT_DEVICE_ID = "/shumei/api/v1/report_device_id";     // post 请求
    }
}

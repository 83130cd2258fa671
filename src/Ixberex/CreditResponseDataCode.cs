namespace Ixberex
{
    /// <summary>
    /// Reply codes of the credit server. 0 is success; the others are the server's error codes.
    /// </summary>
    public enum CreditResponseDataCode
    {
        CODE_OK = 0,
        CODE_PARAM_INVALID = 1001,
        CODE_KEY_IS_EXISTS = 1002,
        CODE_SERVER_ERROR = 1003,
        CODE_CLIENT_OUTDATED = 1004,
        CODE_NO_USER = 2001,
        CODE_DISABLED_USER = 2002,
        CODE_DEVICE_ID_IS_CANCELED = 2003,
        CODE_RANKING_LIST_NOT_EXISTS = 2004,
        CODE_INVALID_MISSION = 3001,
        CODE_MISSION_BONUS_MAX = 3002,
        CODE_MISSION_DAILY_COUNT = 3003,
        CODE_MISSION_GLOBAL_COUNT = 3004,
        CODE_INVALID_AMOUNT = 4001,
        CODE_NO_GIFT = 4002,
        CODE_NO_INVITATION = 5001,
        CODE_INVALID_INVITATION = 5002,
        CODE_INVITEE_NO_WECHAT = 5003,
    }
}

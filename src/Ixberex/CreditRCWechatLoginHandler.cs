namespace Ixberex
{
    /// <summary>
    /// WeChat login switch ("wechat_login"); nothing reads it yet.
    /// </summary>
    public class CreditRCWechatLoginHandler : CreditRCHandler
    {
        public CreditRCWechatLoginHandler() : base("wechat_login")
        {
        }
    }
}

namespace Ixberex
{
    /// <summary>
    /// WeChat share text ("wechat_share"); nothing reads it. Sends OnWechatShareFetch when fetched.
    /// </summary>
    public class CreditRCWeChatShareHandler : CreditRCHandler
    {
        public CreditRCWeChatShareHandler() : base("wechat_share")
        {
        }

        protected override void OnFetched(string value)
        {
            EventSystem.S.Send(CreditEventID.OnWechatShareFetch);
        }
    }
}

namespace Ixberex
{
    /// <summary>
    /// WeChat share text ("wechat_share"). Sends OnWechatShareFetch when fetched.
    /// </summary>
    public class CreditRCWeChatShareHandler : CreditRCHandler
    {
        public string value;

        public CreditRCWeChatShareHandler() : base("wechat_share")
        {
        }

        protected override void OnFetched(string value)
        {
            this.value = value;
            TSingleton<EventSystem>.S.Send(CreditEventID.OnWechatShareFetch);
        }
    }
}

namespace Ixberex
{
    /// <summary>
    /// WeChat login switch ("wechat_login": true/false); off until fetched. Sends OnRCWechatLoginFetch
    /// when fetched.
    /// </summary>
    public class CreditRCWechatLoginHandler : CreditRCHandler
    {
        public bool isOn;

        public CreditRCWechatLoginHandler() : base("wechat_login")
        {
        }

        protected override void OnFetched(string value)
        {
            isOn = bool.Parse(value);
            EventSystem.S.Send(CreditEventID.OnRCWechatLoginFetch);
        }
    }
}

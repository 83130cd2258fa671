namespace Ixberex
{
    /// <summary>
    /// Notice config ("notice"); nothing reads it yet.
    /// </summary>
    public class CreditRCNoticeHandler : CreditRCHandler
    {
        public CreditRCNoticeHandler() : base("notice")
        {
        }
    }
}

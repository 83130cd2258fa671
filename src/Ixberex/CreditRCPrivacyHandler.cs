namespace Ixberex
{
    /// <summary>
    /// Privacy agreement switch ("privacy"); nothing reads it yet.
    /// </summary>
    public class CreditRCPrivacyHandler : CreditRCHandler
    {
        public CreditRCPrivacyHandler() : base("privacy")
        {
        }
    }
}

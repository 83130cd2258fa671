namespace Ixberex
{
    /// <summary>
    /// Activity withdraw config ("activity"); nothing reads it yet.
    /// </summary>
    public class CreditRCActivityHandler : CreditRCHandler
    {
        public CreditRCActivityHandler() : base("activity")
        {
        }
    }
}

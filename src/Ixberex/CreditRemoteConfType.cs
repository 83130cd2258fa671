namespace Ixberex
{
    /// <summary>
    /// Remote-config kinds, sent by name with the OnCreditRemoteConfFetched_* events.
    /// </summary>
    public enum CreditRemoteConfType
    {
        Withdraw,
    }
}

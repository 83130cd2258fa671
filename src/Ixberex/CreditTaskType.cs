namespace Ixberex
{
    /// <summary>
    /// What a task check is about; payload of CreditEventID.OnCreditTaskTrigger.
    /// </summary>
    public enum CreditTaskType
    {
        CheckSign,
        CheckAdShow,
        CheckTaskCount,
        CheckDrawCount,
        CheckActAdShow,
    }
}

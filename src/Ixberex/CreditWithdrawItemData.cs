namespace Ixberex
{
    /// <summary>
    /// One withdraw option: cash in yuan for needPt coins, limit withdrawals left, close when none is allowed.
    /// </summary>
    public class CreditWithdrawItemData
    {
        public string missionId;
        public double cash;
        public int needPt;
        public int limit;
        public bool close;
    }
}

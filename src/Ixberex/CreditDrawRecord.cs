namespace Ixberex
{
    /// <summary>
    /// Today's draws of one egg-draw rule; limited once the rule's daily limit is reached.
    /// </summary>
    public class CreditDrawRecord
    {
        public int count;
        public bool limited;
    }
}

namespace Ixberex
{
    /// <summary>
    /// What a panel did with the back key: NONE lets it pass on, PROCESS_AND_BLOCK swallows it.
    /// </summary>
    public enum BackKeyCodeResult
    {
        NONE,
        PROCESS_AND_BLOCK,
    }
}

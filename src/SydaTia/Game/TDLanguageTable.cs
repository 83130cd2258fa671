namespace SydaTia.Game
{
    /// <summary>
    /// The game's texts (guide words, float messages): read from the same language table as the credit ones.
    /// </summary>
    public static class TDLanguageTable
    {
        public static string Get(string key)
        {
            return TDCreditLanguageTable.Get(key);
        }
    }
}

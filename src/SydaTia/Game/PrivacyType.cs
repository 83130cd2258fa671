namespace SydaTia.Game
{
    /// <summary>
    /// Which privacy notice PrivacyPanel shows.
    /// </summary>
    public enum PrivacyType
    {
        Modoo,
        WebEye,
    }
}

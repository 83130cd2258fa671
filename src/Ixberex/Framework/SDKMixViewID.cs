namespace Ixberex
{
    /// <summary>
    /// Mix-view ad slots named through nameof.
    /// </summary>
    public enum SDKMixViewID
    {
        InfoMixView,
    }
}

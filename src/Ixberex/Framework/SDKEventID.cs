namespace Ixberex
{
    /// <summary>
    /// Events sent by the SDK wrappers.
    /// </summary>
    public enum SDKEventID
    {
        OnMixViewViewClicked,
    }
}

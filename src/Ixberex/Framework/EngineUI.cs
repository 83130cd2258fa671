namespace Ixberex
{
    /// <summary>
    /// Panels of the framework itself; UIMgr registers them.
    /// </summary>
    public enum EngineUI
    {
        MaskPanel,
    }
}

namespace Ixberex
{
    /// <summary>
    /// How UIMgr treats the top panels during a guide step.
    /// </summary>
    public enum PanelHideMask
    {
        None,
        UnInteractive,
    }
}

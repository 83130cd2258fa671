namespace Ixberex
{
    /// <summary>
    /// Ad units of the TaurusX SDK.
    /// </summary>
    public class AdsMgr : TSingleton<AdsMgr>
    {
        public AdInterface GetAdInterface(string unit)
        {
            return new AdInterface() { unit = unit };
        }
    }
}

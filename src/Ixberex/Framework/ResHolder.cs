namespace Ixberex
{
    /// <summary>
    /// Holds the loader of the shared resources.
    /// </summary>
    public class ResHolder : TSingleton<ResHolder>
    {
        public ResLoader loader = ResLoader.Allocate("ResHolder");
    }
}

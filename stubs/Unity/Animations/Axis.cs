// Stand-in for Unity's UnityEngine.Animations namespace (imported by the code, not used): only the Axis flags.
namespace UnityEngine.Animations
{
    [System.Flags]
    public enum Axis
    {
        None = 0,
        X = 1,
        Y = 2,
        Z = 4
    }
}

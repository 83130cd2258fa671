// Stand-in for Unity's UnityEngine.Animations namespace (imported by the code, not used): one type so the namespace exists.
namespace UnityEngine.Animations
{
    public enum Axis
    {
    }
}

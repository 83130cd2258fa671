// Stand-in for Unity's UnityEngine.RigidbodyConstraints2D.
namespace UnityEngine
{
    public enum RigidbodyConstraints2D
    {
        None = 0,
        FreezePosition = 3,
        FreezeRotation = 4
    }
}

// Stand-in for Unity's UnityEngine.RaycastHit2D: the collider a Physics2D query found (none: null).
namespace UnityEngine
{
    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Transform transform => collider != null ? collider.transform : null;
    }
}

// Stand-in for Unity's UnityEngine.RaycastHit2D: the collider a Physics2D query found (none: null).
namespace UnityEngine
{
    public struct RaycastHit2D
    {
        internal Collider2D m_Collider;

        public Transform transform => m_Collider != null ? m_Collider.transform : null;
    }
}

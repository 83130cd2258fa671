// Stand-in for Unity's UnityEngine.CircleCollider2D: a circle (radius scaled by the larger of x/y scale).
namespace UnityEngine
{
    public sealed class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;

        internal override bool Holds(Vector2 p)
        {
            Vector3 s = transform.lossyScale;
            float r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y));
            return (p - center).sqrMagnitude <= r * r;
        }
    }
}

// Stand-in for Unity's UnityEngine.BoxCollider2D: an axis-aligned box (size scaled by the transform).
namespace UnityEngine
{
    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);

        internal override bool Holds(Vector2 p)
        {
            Vector3 s = transform.lossyScale;
            Vector2 d = p - center;
            return Mathf.Abs(d.x) <= Mathf.Abs(size.x * s.x) / 2 && Mathf.Abs(d.y) <= Mathf.Abs(size.y * s.y) / 2;
        }
    }
}

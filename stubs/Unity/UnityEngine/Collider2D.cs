// Stand-in for Unity's UnityEngine.Collider2D: a 2D shape Physics2D.Raycast can hit; no simulation.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public Vector2 offset { get; set; }

        internal Vector2 center => (Vector2)transform.position + Vector2.Scale(offset, transform.lossyScale);

        /// <summary>Whether the world point lies inside the shape; the base shape holds nothing.</summary>
        internal virtual bool Holds(Vector2 p)
        {
            return false;
        }
    }
}

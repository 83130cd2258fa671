// Stand-in for Unity's UnityEngine.Physics2D: a point query over the active colliders (a ray is taken at its origin).
namespace UnityEngine
{
    public static class Physics2D
    {
        /// <summary>The active, enabled collider holding the origin (nearest centre first); the direction is not followed.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            Collider2D best = null;
            float bestDist = float.MaxValue;
            foreach (GameObject go in EngineHost.AllGameObjects)
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Collider2D c in go.GetComponents<Collider2D>())
                {
                    float d = (c.center - origin).sqrMagnitude;
                    if (c.enabled && c.Holds(origin) && d < bestDist)
                    {
                        best = c;
                        bestDist = d;
                    }
                }
            }
            return new RaycastHit2D { m_Collider = best };
        }
    }
}

// Stand-in for Unity's UnityEngine.Physics2D: point queries over the active colliders (a ray is taken at its origin).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics2D
    {
        public static Vector2 gravity { get; set; } = new Vector2(0, -9.81f);

        /// <summary>The active, enabled collider holding the origin (nearest centre first); the direction is not followed.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -1)
        {
            Collider2D best = OverlapPoint(origin, layerMask);
            return new RaycastHit2D { collider = best, point = origin };
        }

        public static Collider2D OverlapPoint(Vector2 point, int layerMask = -1)
        {
            Collider2D best = null;
            float bestDist = float.MaxValue;
            foreach (Collider2D c in OverlapPointAll(point, layerMask))
            {
                float d = (c.center - point).sqrMagnitude;
                if (d < bestDist)
                {
                    best = c;
                    bestDist = d;
                }
            }
            return best;
        }

        public static Collider2D[] OverlapPointAll(Vector2 point, int layerMask = -1)
        {
            List<Collider2D> found = new List<Collider2D>();
            foreach (GameObject go in EngineHost.AllGameObjects)
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0)
                {
                    continue;
                }
                foreach (Collider2D c in go.GetComponents<Collider2D>())
                {
                    if (c.enabled && c.Holds(point))
                    {
                        found.Add(c);
                    }
                }
            }
            return found.ToArray();
        }
    }
}

using UnityEngine;

namespace Ixberex.Extension
{
    /// <summary>
    /// GameObject position helper (MainPanel passes a Vector2).
    /// </summary>
    public static class GameObjectExtension
    {
        public static void SetLocalPos(this GameObject go, Vector3 pos)
        {
            go.transform.localPosition = pos;
        }
    }
}

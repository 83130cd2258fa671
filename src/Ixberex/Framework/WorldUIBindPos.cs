using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Base of a UI element shown at a world position.
    /// </summary>
    public class WorldUIBindPos : MonoBehaviour
    {
    }
}

// Stand-in for Unity's UnityEngine.AnchoredJoint2D: holds its anchors.
namespace UnityEngine
{
    public class AnchoredJoint2D : Joint2D
    {
        public Vector2 anchor { get; set; }
        public Vector2 connectedAnchor { get; set; }
    }
}

// Stand-in for Unity's UnityEngine.AnchoredJoint2D: base of HingeJoint2D.
namespace UnityEngine
{
    public class AnchoredJoint2D : Joint2D
    {
    }
}

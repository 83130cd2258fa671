// Stand-in for Unity's UnityEngine.HingeJoint2D: a joint that can be enabled and disabled; nothing is simulated.
namespace UnityEngine
{
    public sealed class HingeJoint2D : Behaviour
    {
    }
}

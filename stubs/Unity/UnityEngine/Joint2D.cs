// Stand-in for Unity's UnityEngine.Joint2D: a joint that can be enabled and disabled; nothing is simulated.
namespace UnityEngine
{
    public class Joint2D : Behaviour
    {
    }
}

// Stand-in for Unity's UnityEngine.Joint2D: holds its connected body; nothing is simulated.
namespace UnityEngine
{
    public class Joint2D : Behaviour
    {
        public Rigidbody2D connectedBody { get; set; }
    }
}

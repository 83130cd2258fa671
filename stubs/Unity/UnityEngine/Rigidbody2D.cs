// Stand-in for Unity's UnityEngine.Rigidbody2D: holds its settings; nothing is simulated.
namespace UnityEngine
{
    public sealed class Rigidbody2D : Component
    {
        public RigidbodyType2D bodyType { get; set; } = RigidbodyType2D.Dynamic;
        public RigidbodyConstraints2D constraints { get; set; }
    }
}

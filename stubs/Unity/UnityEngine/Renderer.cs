// Stand-in for Unity's UnityEngine.Renderer: draws nothing.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }
}

// Stand-in for Unity's UnityEngine.LineRenderer: only declared by the code; draws nothing.
namespace UnityEngine
{
    public class LineRenderer : Component
    {
    }
}

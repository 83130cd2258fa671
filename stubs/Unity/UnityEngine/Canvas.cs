// Stand-in for Unity's UnityEngine.Canvas: a marker component, draws nothing.
namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
    }
}

// Stand-in for Unity's UnityEngine.Sprite: blank art, only a name.
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
    }
}

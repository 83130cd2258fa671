// Stand-in for Unity's UnityEngine.Font: blank art, only a name.
namespace UnityEngine
{
    public class Font : Object
    {
    }
}

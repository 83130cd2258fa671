// Stand-in for Unity's UnityEngine.ScriptableObject: a data object, loaded from an .asset JSON file.
namespace UnityEngine
{
    public class ScriptableObject : Object
    {
    }
}

// Stand-in for Unity's UnityEngine.YieldInstruction: base of the values a coroutine waits on.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}

// Stand-in for Unity's UnityEngine.WaitForEndOfFrame: treated as waiting for the next frame.
namespace UnityEngine
{
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }
}

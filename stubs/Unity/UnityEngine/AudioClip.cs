// Stand-in for Unity's UnityEngine.AudioClip: blank sound, a name and a length.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; set; } = 1f;
    }
}

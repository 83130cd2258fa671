// Stand-in for Unity's UnityEngine.Sprite: blank art, only a name.
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        public Texture2D texture { get; set; }
        public Rect rect { get; set; } = new Rect(0, 0, 100, 100);
    }
}

// Stand-in for Unity's UnityEngine.SpriteRenderer: holds its sprite.
namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
    }
}

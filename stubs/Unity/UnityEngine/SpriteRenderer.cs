// Stand-in for Unity's UnityEngine.SpriteRenderer: holds its sprite.
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }
}

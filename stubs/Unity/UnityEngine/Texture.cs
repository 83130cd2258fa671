// Stand-in for Unity's UnityEngine.Texture: blank art with a size.
namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; } = 100;
        public virtual int height { get; set; } = 100;
    }
}

// Stand-in for Unity's UnityEngine.UI.MaskableGraphic: the base of Image and Text.
namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : Graphic
    {
    }
}

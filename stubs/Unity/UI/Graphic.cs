// Stand-in for Unity's UnityEngine.UI.Graphic: a colour, nothing drawn (the base of Image, Text and SkeletonGraphic).
namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        [SerializeField] private Color m_Color = Color.white;

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        // No layout here, so there is no size to set
        public void SetNativeSize()
        {
        }
    }
}

// Stand-in for Unity's UnityEngine.UI.ScrollRect: its content and vertical scroll position, no scrolling.
namespace UnityEngine.UI
{
    public class ScrollRect : MonoBehaviour
    {
        [SerializeField] private RectTransform m_Content;

        // Unset, the scroll view itself holds the items
        public RectTransform content
        {
            get { return m_Content != null ? m_Content : (RectTransform)transform; }
        }

        // 0 is the bottom, 1 the top (where a list starts)
        public float verticalNormalizedPosition { get; set; } = 1f;
    }
}

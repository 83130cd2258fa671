// Stand-in for Unity's UnityEngine.UI.ScrollRect: its content and scroll positions, no scrolling.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
        [SerializeField] private RectTransform m_Content;

        // Unset, the scroll view itself holds the items
        public RectTransform content
        {
            get { return m_Content != null ? m_Content : (RectTransform)transform; }
            set { m_Content = value; }
        }

        // 0 is the bottom, 1 the top (where a list starts)
        public float verticalNormalizedPosition { get; set; } = 1f;

        public float horizontalNormalizedPosition { get; set; }

        public Vector2 normalizedPosition
        {
            get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
            set
            {
                horizontalNormalizedPosition = value.x;
                verticalNormalizedPosition = value.y;
            }
        }
    }
}

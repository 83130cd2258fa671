// Stand-in for Unity's UnityEngine.UI.Graphic: a colour, nothing drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] private Color m_Color = Color.white;

        public virtual Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        // No layout here, so there is no size to set
        public virtual void SetNativeSize()
        {
        }
    }
}

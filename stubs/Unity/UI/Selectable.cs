// Stand-in for Unity's UnityEngine.UI.Selectable: the interactable flag and the target graphic.
namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        [SerializeField] private bool m_Interactable = true;

        public bool interactable
        {
            get { return m_Interactable; }
            set { m_Interactable = value; }
        }

        // The Graphic on the same object, as the editor sets it when the component is added
        public Graphic targetGraphic
        {
            get
            {
                Graphic g = GetComponent<Graphic>();
                return g != null ? g : gameObject.AddComponent<Image>();
            }
        }
    }
}

// Stand-in for Unity's UnityEngine.UI.CanvasScaler: the reference resolution (the stand-in screen, 1080x1920).
namespace UnityEngine.UI
{
    public class CanvasScaler : MonoBehaviour
    {
        [SerializeField] private Vector2 m_ReferenceResolution = new Vector2(1080, 1920);

        public Vector2 referenceResolution
        {
            get { return m_ReferenceResolution; }
        }
    }
}

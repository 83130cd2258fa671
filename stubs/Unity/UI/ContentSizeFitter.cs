// Stand-in for Unity's UnityEngine.UI.ContentSizeFitter: fit settings kept, no layout.
namespace UnityEngine.UI
{
    public class ContentSizeFitter : MonoBehaviour
    {
        public enum FitMode
        {
            PreferredSize
        }

        public FitMode verticalFit { get; set; }
    }
}

// Stand-in for Unity's UnityEngine.RectTransform: every object's transform here; anchoredPosition is localPosition x/y, pivot centred.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);

        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Vector2 offsetMax => anchoredPosition + sizeDelta * 0.5f;
    }
}

// Stand-in for Unity's UnityEngine.RectTransform: every object's transform here; anchoredPosition is localPosition x/y, pivot centred.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        /// <summary>Every rect is 100x100 around its pivot.</summary>
        public Vector2 offsetMax => anchoredPosition + new Vector2(50, 50);
    }
}

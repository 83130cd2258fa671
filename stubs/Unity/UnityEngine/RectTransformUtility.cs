// Stand-in for Unity's UnityEngine.RectTransformUtility: screen point to a rect's local point (canvas units = screen pixels).
namespace UnityEngine
{
    public static class RectTransformUtility
    {
        /// <summary>The screen point is taken through the camera to world space.</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = rect.InverseTransformPoint(cam.ScreenToWorldPoint(screenPoint));
            return true;
        }
    }
}

// Stand-in for Unity's UnityEngine.RectTransformUtility: screen point to a rect's local point (canvas units = screen pixels).
namespace UnityEngine
{
    public static class RectTransformUtility
    {
        /// <summary>With no camera the screen point is the canvas point; with one, the point is taken through it to world space.</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 world = cam == null ? new Vector3(screenPoint.x - Screen.width / 2f, screenPoint.y - Screen.height / 2f, 0) : cam.ScreenToWorldPoint(screenPoint);
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }
    }
}

// Stand-in for Unity's UnityEngine.EventSystems.PointerEventData: a screen position, nothing more.
namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem)
        {
        }

        public Vector2 position { get; set; }
    }
}

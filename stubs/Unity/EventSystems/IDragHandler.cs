// Stand-in for Unity's UnityEngine.EventSystems.IDragHandler.
namespace UnityEngine.EventSystems
{
    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }
}

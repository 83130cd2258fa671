// Stand-in for Unity's UnityEngine.EventSystems.IBeginDragHandler.
namespace UnityEngine.EventSystems
{
    public interface IBeginDragHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }
}

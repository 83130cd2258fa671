// Stand-in for Unity's UnityEngine.EventSystems.IEndDragHandler.
namespace UnityEngine.EventSystems
{
    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}

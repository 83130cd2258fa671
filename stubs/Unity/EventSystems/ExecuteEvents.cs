// Stand-in for Unity's UnityEngine.EventSystems.ExecuteEvents: sends an event to the handlers on one object.
namespace UnityEngine.EventSystems
{
    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, PointerEventData eventData);

        public static EventFunction<IBeginDragHandler> beginDragHandler { get; } = (h, d) => h.OnBeginDrag(d);

        public static EventFunction<IDragHandler> dragHandler { get; } = (h, d) => h.OnDrag(d);

        public static EventFunction<IEndDragHandler> endDragHandler { get; } = (h, d) => h.OnEndDrag(d);

        // Calls the functor on each active and enabled component of target that handles T
        public static void Execute<T>(GameObject target, PointerEventData eventData, EventFunction<T> functor)
        {
            foreach (Component c in target.GetComponents<Component>())
            {
                if (c is T h && (!(c is Behaviour b) || b.isActiveAndEnabled))
                {
                    functor(h, eventData);
                }
            }
        }
    }
}

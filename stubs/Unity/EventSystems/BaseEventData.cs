// Stand-in for Unity's UnityEngine.EventSystems.BaseEventData: event data made for an EventSystem.
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem)
        {
        }
    }
}

// Stand-in for Unity's UnityEngine.EventSystems.EventSystem: no scene holds one here, so none is current.
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; }
    }
}

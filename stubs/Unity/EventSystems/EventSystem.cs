// Stand-in for Unity's UnityEngine.EventSystems.EventSystem: only `current`, the last one enabled.
namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }

        private void OnEnable()
        {
            current = this;
        }
    }
}

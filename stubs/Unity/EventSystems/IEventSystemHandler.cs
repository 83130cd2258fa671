// Stand-in for Unity's UnityEngine.EventSystems.IEventSystemHandler: the mark of an event handler.
namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }
}

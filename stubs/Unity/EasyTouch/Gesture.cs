// Stand-in for EasyTouch's HedgehogTeam.EasyTouch.Gesture: the touch passed to the handlers.
namespace HedgehogTeam.EasyTouch
{
    public class Gesture : BaseFinger
    {
        // Simulated touches are never over the UI
        public bool IsOverUIElement()
        {
            return false;
        }
    }
}

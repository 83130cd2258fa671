// Stand-in for EasyTouch's HedgehogTeam.EasyTouch.Gesture: the touch passed to the handlers.
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public class Gesture
    {
        public Vector2 startPosition;
        public bool isOverGui;

        // Simulated touches are never over the UI
        public bool IsOverUIElement()
        {
            return false;
        }
    }
}

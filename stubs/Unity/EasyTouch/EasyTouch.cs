// Stand-in for EasyTouch's HedgehogTeam.EasyTouch.EasyTouch: static touch events, raised by SimulateTouch (the player's `tap`).
using System;
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public static class EasyTouch
    {
        public static event Action<Gesture> On_TouchStart;
        public static event Action<Gesture> On_TouchDown;
        public static event Action<Gesture> On_TouchUp;

        // Stand-in only: a tap at a screen point raises start, down and up, in that order
        public static void SimulateTouch(Vector2 screenPos)
        {
            Gesture g = new Gesture();
            g.startPosition = screenPos;
            Raise(On_TouchStart, g);
            Raise(On_TouchDown, g);
            Raise(On_TouchUp, g);
        }

        // Handlers of destroyed objects (left from before an EngineHost.Reset) are skipped
        private static void Raise(Action<Gesture> handlers, Gesture g)
        {
            if (handlers == null)
            {
                return;
            }
            foreach (Action<Gesture> h in handlers.GetInvocationList())
            {
                if (!(h.Target is UnityEngine.Object o) || o != null)
                {
                    h(g);
                }
            }
        }
    }
}

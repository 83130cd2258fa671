// Stand-in for EasyTouch's HedgehogTeam.EasyTouch.EasyTouch: static touch events, raised by SimulateTouch (the player's `tap`).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public class EasyTouch : MonoBehaviour
    {
        public delegate void TouchStartHandler(Gesture gesture);
        public delegate void TouchDownHandler(Gesture gesture);
        public delegate void TouchUpHandler(Gesture gesture);

        public static event TouchStartHandler On_TouchStart;
        public static event TouchDownHandler On_TouchDown;
        public static event TouchUpHandler On_TouchUp;

        // Stand-in only: a tap at a screen point raises start, down and up, in that order
        public static void SimulateTouch(Vector2 screenPos)
        {
            Gesture g = new Gesture();
            g.position = screenPos;
            g.startPosition = screenPos;
            foreach (TouchStartHandler h in Live(On_TouchStart))
            {
                h(g);
            }
            foreach (TouchDownHandler h in Live(On_TouchDown))
            {
                h(g);
            }
            foreach (TouchUpHandler h in Live(On_TouchUp))
            {
                h(g);
            }
        }

        // Handlers of destroyed objects (left from before an EngineHost.Reset) are skipped
        private static IEnumerable<T> Live<T>(T handlers) where T : Delegate
        {
            if (handlers == null)
            {
                return Enumerable.Empty<T>();
            }
            return handlers.GetInvocationList().Where(d => !(d.Target is UnityEngine.Object o) || o != null).Cast<T>().ToList();
        }
    }
}

// Stand-in for EasyTouch's HedgehogTeam.EasyTouch.BaseFinger: where a finger is and where it began.
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public class BaseFinger
    {
        public Vector2 position;
        public Vector2 startPosition;
        public bool isOverGui;
    }
}

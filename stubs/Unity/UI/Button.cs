// Stand-in for Unity's UnityEngine.UI.Button: onClick, invoked by whoever presses it (the player's `click`).
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : Selectable
    {
        // Not serialized: listeners added at run time are not copied by Instantiate, as in Unity
        private UnityEvent m_OnClick;

        public UnityEvent onClick
        {
            get { return m_OnClick ?? (m_OnClick = new UnityEvent()); }
        }
    }
}

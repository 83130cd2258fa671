// Stand-in for Unity's UnityEngine.UI.Button: onClick, invoked by whoever presses it (the player's `click`).
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        // Not serialized: listeners added at run time are not copied by Instantiate, as in Unity
        private ButtonClickedEvent m_OnClick;

        public ButtonClickedEvent onClick
        {
            get { return m_OnClick ?? (m_OnClick = new ButtonClickedEvent()); }
            set { m_OnClick = value; }
        }
    }
}

// Stand-in for Unity's UnityEngine.UI.InputField: text and onEndEdit (the player's `type`).
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        [SerializeField] private string m_Text = "";
        private UnityEvent<string> m_OnEndEdit;

        public UnityEvent<string> onEndEdit
        {
            get { return m_OnEndEdit ?? (m_OnEndEdit = new UnityEvent<string>()); }
        }

        public string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }
    }
}

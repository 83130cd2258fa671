// Stand-in for Unity's UnityEngine.UI.Toggle: isOn with onValueChanged and its ToggleGroup.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        [SerializeField] private bool m_IsOn;
        // Not serialized: listeners added at run time are not copied by Instantiate, as in Unity
        private ToggleEvent m_OnValueChanged;

        public ToggleEvent onValueChanged
        {
            get { return m_OnValueChanged ?? (m_OnValueChanged = new ToggleEvent()); }
        }

        // The nearest ToggleGroup above (stands for the inspector link)
        public ToggleGroup group
        {
            get { return GetComponentInParent<ToggleGroup>(); }
        }

        // Unity's Toggle.Set: a group keeps one toggle on unless it allows switching off
        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value)
                {
                    return;
                }
                m_IsOn = value;
                ToggleGroup g = group;
                if (g != null && g.IsActive() && IsActive() && (m_IsOn || (!g.AnyTogglesOn() && !g.allowSwitchOff)))
                {
                    m_IsOn = true;
                    g.NotifyToggleOn(this);
                }
                onValueChanged.Invoke(m_IsOn);
            }
        }
    }
}

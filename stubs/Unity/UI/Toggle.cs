// Stand-in for Unity's UnityEngine.UI.Toggle: isOn with onValueChanged and its ToggleGroup.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Toggle : Selectable
    {
        [SerializeField] private bool m_IsOn;
        // Not serialized: listeners added at run time are not copied by Instantiate, as in Unity
        private UnityEvent<bool> m_OnValueChanged;

        public UnityEvent<bool> onValueChanged
        {
            get { return m_OnValueChanged ?? (m_OnValueChanged = new UnityEvent<bool>()); }
        }

        // The nearest ToggleGroup above (stands for the inspector link)
        internal ToggleGroup group
        {
            get { return GetComponentInParent<ToggleGroup>(); }
        }

        // Unity's Toggle.Set: a group keeps one toggle on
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
                if (g != null && g.isActiveAndEnabled && isActiveAndEnabled && (m_IsOn || !g.AnyTogglesOn()))
                {
                    m_IsOn = true;
                    g.NotifyToggleOn(this);
                }
                onValueChanged.Invoke(m_IsOn);
            }
        }
    }
}

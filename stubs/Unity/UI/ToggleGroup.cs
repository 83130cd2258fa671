// Stand-in for Unity's UnityEngine.UI.ToggleGroup: the active toggles under it that belong to it.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ToggleGroup : UIBehaviour
    {
        [SerializeField] private bool m_AllowSwitchOff;

        public bool allowSwitchOff
        {
            get { return m_AllowSwitchOff; }
            set { m_AllowSwitchOff = value; }
        }

        public void NotifyToggleOn(Toggle toggle)
        {
            foreach (Toggle t in Toggles())
            {
                if (t != toggle)
                {
                    t.isOn = false;
                }
            }
        }

        public bool AnyTogglesOn()
        {
            return Toggles().Any(t => t.isOn);
        }

        public IEnumerable<Toggle> ActiveToggles()
        {
            return Toggles().Where(t => t.isOn);
        }

        private List<Toggle> Toggles()
        {
            return GetComponentsInChildren<Toggle>().Where(t => t.IsActive() && t.group == this).ToList();
        }
    }
}

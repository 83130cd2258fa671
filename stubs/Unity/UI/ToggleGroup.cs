// Stand-in for Unity's UnityEngine.UI.ToggleGroup: the active toggles under it that belong to it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class ToggleGroup : MonoBehaviour
    {
        internal void NotifyToggleOn(Toggle toggle)
        {
            foreach (Toggle t in Toggles())
            {
                if (t != toggle)
                {
                    t.isOn = false;
                }
            }
        }

        internal bool AnyTogglesOn()
        {
            return Toggles().Any(t => t.isOn);
        }

        private List<Toggle> Toggles()
        {
            return GetComponentsInChildren<Toggle>().Where(t => t.isActiveAndEnabled && t.group == this).ToList();
        }
    }
}

// Stand-in for DoozyUI's DoozyUI.UIEffect: sorting settings for a particle effect on a UI element, kept and unused.
using UnityEngine;

namespace DoozyUI
{
    public class UIEffect : MonoBehaviour
    {
        public UIElement targetUIElement;
        public bool useCustomOrderInLayer;
        public int customOrderInLayer;
        public bool useCustomSortingLayerName;
        public string customSortingLayerName;

        public void RegisterToUIManager()
        {
        }
    }
}

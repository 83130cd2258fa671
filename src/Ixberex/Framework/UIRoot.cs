using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// The UI hierarchy UIMgr builds: a canvas holding the panel root, and the camera that sees it.
    /// </summary>
    public class UIRoot
    {
        public Transform panelRoot;
        public GameObject rootCanvas;
        public Camera uiCamera;
    }
}

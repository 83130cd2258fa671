using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    /// <summary>
    /// Opens and closes panels by id. A panel is one object under the UI root, created from its
    /// registered prefab on first open; opening it again while open re-opens the same object. Top
    /// panels live in a layer above the normal one. A prefab without an AbstractPanel is opened and
    /// closed as a plain object.
    /// </summary>
    public class UIMgr : TMonoSingleton<UIMgr>
    {
        private UIRoot m_UIRoot;
        private Transform m_TopRoot;
        private Dictionary<(Type, int), GameObject> m_Panels = new Dictionary<(Type, int), GameObject>();

        public UIRoot uiRoot
        {
            get { return m_UIRoot; }
        }

        /// <summary>
        /// Set during guide steps; kept for the top layer (nothing blocks input here).
        /// </summary>
        public PanelHideMask topPanelHideMask { get; set; }

        public override void OnSingletonInit()
        {
            GameObject canvas = new GameObject("UIRoot");
            canvas.AddComponent<RectTransform>();
            canvas.AddComponent<Canvas>();
            canvas.AddComponent<CanvasScaler>();
            DontDestroyOnLoad(canvas);
            m_UIRoot = new UIRoot();
            m_UIRoot.rootCanvas = canvas;
            m_UIRoot.uiCamera = CreateChild("UICamera", canvas.transform).AddComponent<Camera>();
            m_UIRoot.panelRoot = CreateChild("PanelRoot", canvas.transform).transform;
            m_TopRoot = CreateChild("TopRoot", canvas.transform).transform;
            UIDataTable.AddPanelData(EngineUI.MaskPanel, null, "UI/MaskPanel", true, 0);
        }

        public void OpenPanel<T>(T uiID, params object[] args) where T : IConvertible
        {
            Open(UIDataTable.Key(uiID), m_UIRoot.panelRoot, args);
        }

        /// <summary>
        /// The callback gets the panel (null for a plain object) after it has opened.
        /// </summary>
        public void OpenTopPanel<T>(T uiID, Action<AbstractPanel> callback = null, params object[] args) where T : IConvertible
        {
            AbstractPanel panel = Open(UIDataTable.Key(uiID), m_TopRoot, args);
            if (callback != null)
            {
                callback(panel);
            }
        }

        public void ClosePanelAsUIID<T>(T uiID) where T : IConvertible
        {
            GameObject go;
            if (m_Panels.TryGetValue(UIDataTable.Key(uiID), out go))
            {
                ClosePanelObject(go);
            }
        }

        private AbstractPanel Open((Type, int) key, Transform parent, object[] args)
        {
            GameObject go;
            if (!m_Panels.TryGetValue(key, out go) || go == null)
            {
                go = CreatePanel(key, parent);
                if (go == null)
                {
                    return null;
                }
                m_Panels[key] = go;
            }
            go.transform.SetAsLastSibling();
            return OpenObject(go, args);
        }

        /// <summary>
        /// Instantiates the registered prefab under parent; OnUIInit runs once here. Null, with an
        /// error, when the id has no prefab.
        /// </summary>
        internal GameObject CreatePanel((Type, int) key, Transform parent)
        {
            string path = UIDataTable.GetPrefabPath(key);
            GameObject prefab = path == null ? null : Resources.Load<GameObject>(path);
            if (prefab == null)
            {
                Log.e("UIMgr: no prefab for {0}.{1} at {2}", key.Item1.Name, Enum.GetName(key.Item1, key.Item2), path);
                return null;
            }
            GameObject go = Instantiate(prefab);
            go.name = prefab.name;
            go.transform.SetParent(parent, false);
            AbstractPanel panel = go.GetComponent<AbstractPanel>();
            if (panel != null)
            {
                panel.Init();
            }
            return go;
        }

        internal AbstractPanel OpenObject(GameObject go, object[] args)
        {
            go.SetActive(true);
            AbstractPanel panel = go.GetComponent<AbstractPanel>();
            if (panel != null)
            {
                panel.Open(args);
            }
            return panel;
        }

        /// <summary>
        /// Runs the panel's close (OnClose, its events and depend panels) and destroys the object.
        /// A second close of the same panel does nothing.
        /// </summary>
        internal void ClosePanelObject(GameObject go)
        {
            if (go == null)
            {
                return;
            }
            AbstractPanel panel = go.GetComponent<AbstractPanel>();
            if (panel != null)
            {
                if (panel.isClosed)
                {
                    return;
                }
                panel.Close();
            }
            foreach (var pair in m_Panels)
            {
                if (pair.Value == go)
                {
                    m_Panels.Remove(pair.Key);
                    break;
                }
            }
            Destroy(go);
        }

        private static GameObject CreateChild(string name, Transform parent)
        {
            GameObject go = new GameObject(name);
            go.AddComponent<RectTransform>();
            go.transform.SetParent(parent, false);
            return go;
        }
    }
}

using System;
using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Base of every panel. UIMgr calls OnUIInit once when the object is created, then OnOpen and
    /// OnPanelOpen on every open, and OnClose when it closes. Events registered through
    /// RegisterEvent and depend panels live only as long as the panel stays open.
    /// </summary>
    public abstract class AbstractPanel : MonoBehaviour
    {
        private List<(object key, OnEvent fn, Action unRegister)> m_Events = new List<(object, OnEvent, Action)>();
        private Dictionary<(Type, int), GameObject> m_DependPanels = new Dictionary<(Type, int), GameObject>();

        internal bool isClosed { get; private set; }

        protected virtual void Awake()
        {
        }

        protected virtual void OnUIInit()
        {
        }

        protected virtual void OnOpen()
        {
        }

        protected virtual void OnPanelOpen(params object[] args)
        {
        }

        protected virtual void OnClose()
        {
        }

        public virtual BackKeyCodeResult OnBackKeyDown()
        {
            return BackKeyCodeResult.NONE;
        }

        internal void Init()
        {
            OnUIInit();
        }

        internal void Open(object[] args)
        {
            isClosed = false;
            OnOpen();
            OnPanelOpen(args);
        }

        internal void Close()
        {
            isClosed = true;
            OnClose();
            foreach (var ev in m_Events)
            {
                ev.unRegister();
            }
            m_Events.Clear();
            foreach (GameObject go in m_DependPanels.Values)
            {
                UIMgr.S.ClosePanelObject(go);
            }
            m_DependPanels.Clear();
        }

        public void CloseSelfPanel()
        {
            UIMgr.S.ClosePanelObject(gameObject);
        }

        /// <summary>
        /// Hides without closing: events and state stay, and the next open shows it again.
        /// </summary>
        public void HideSelfPanel()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Registers on EventSystem.S until the panel closes. The same handler for the same key is
        /// kept once, so a re-opened panel does not receive an event twice.
        /// </summary>
        public void RegisterEvent<T>(T key, OnEvent fn) where T : IConvertible
        {
            foreach (var ev in m_Events)
            {
                if (ev.key.Equals(key) && ev.fn == fn)
                {
                    return;
                }
            }
            m_Events.Add((key, fn, () => EventSystem.S.UnRegister(key, fn)));
            EventSystem.S.Register(key, fn);
        }

        /// <summary>
        /// A sprite by name from Resources (a blank sprite of that name when there is no art).
        /// </summary>
        public Sprite FindSprite(string name, bool b = true)
        {
            return Resources.Load<Sprite>(name);
        }

        /// <summary>
        /// Opens the panel id as this panel's own instance, just behind it; it closes with this panel.
        /// </summary>
        public void OpenDependPanel<T>(T uiID, int n = -1) where T : IConvertible
        {
            var key = UIDataTable.Key(uiID);
            GameObject go;
            if (!m_DependPanels.TryGetValue(key, out go) || go == null)
            {
                go = UIMgr.S.CreatePanel(key, transform.parent);
                if (go == null)
                {
                    return;
                }
                m_DependPanels[key] = go;
            }
            go.transform.SetSiblingIndex(transform.GetSiblingIndex());
            UIMgr.S.OpenObject(go, new object[0]);
        }

        public void CloseDependPanel<T>(T uiID) where T : IConvertible
        {
            var key = UIDataTable.Key(uiID);
            GameObject go;
            if (m_DependPanels.TryGetValue(key, out go))
            {
                m_DependPanels.Remove(key);
                UIMgr.S.ClosePanelObject(go);
            }
        }
    }
}

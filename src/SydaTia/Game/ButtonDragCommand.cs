/*
 * Runs a guide step that drives drag events on one UI node found through an IUINodeFinder. OnStart
 * makes the top panel uninteractive and hooks Update into the app loop, and OnFinish undoes both.
 * While Update is hooked, pressing the left mouse button sends begin-drag to the target, each
 * frame while it is held sends drag, and releasing sends end-drag, wherever the pointer is.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Ixberex;
using EventSystem = UnityEngine.EventSystems.EventSystem;

namespace SydaTia.Game
{
    public class ButtonDragCommand : AbstractGuideCommand
    {
        /// <summary>
        /// Static, so every instance shares one list for raycast results.
        /// </summary>
        static readonly List<RaycastResult> m_Result = new List<UnityEngine.EventSystems.RaycastResult>();
        private IUINodeFinder m_Finder;
        private Transform m_TargetButton;
        private bool m_HasDown;

        public override void SetParam(object[] param) {
            m_Finder = param[0] as IUINodeFinder;
        }

        protected override void OnStart() {
            m_TargetButton = m_Finder.FindNode();
            // With no node found, the step hooks nothing and leaves the panel mask unchanged.
            if (m_TargetButton == null) {
                return;
            }

            UIMgr.S.topPanelHideMask = PanelHideMask.UnInteractive;
            AppLoopMgr.S.onUpdate += this.Update;
        }
        
        protected override void OnFinish(bool forceClean) {
            UIMgr.S.topPanelHideMask = PanelHideMask.None;
            AppLoopMgr.S.onUpdate -= this.Update;
        }

        private void OnClickUpOnTarget()
        {
            // Each of the three senders builds a fresh PointerEventData with no position set, so
            // handlers receive default coordinates.
            ExecuteEvents.Execute(m_TargetButton.gameObject, new PointerEventData(EventSystem.current),
                ExecuteEvents.endDragHandler);
        }
        
        private void OnClickDownOnTarget()
        {
            ExecuteEvents.Execute(m_TargetButton.gameObject, new PointerEventData(EventSystem.current),
                ExecuteEvents.beginDragHandler);
        }

        private void OnDragOnTarget() {
            ExecuteEvents.Execute(m_TargetButton.gameObject, new PointerEventData(EventSystem.current),
                ExecuteEvents.dragHandler);
        }
        private void Update()
        {

            // A destroyed target compares equal to null in Unity, so Update unhooks itself instead
            // of sending events to it.
            if (m_TargetButton == null)
            {
                AppLoopMgr.S.onUpdate -= Update;
                return;
            }

            if (Input.GetMouseButtonDown(0))
            {
                m_HasDown = true;
                OnClickDownOnTarget();
            }

            // Drag also fires on the press and release frames: the press frame gives begin-drag
            // then drag, each held frame gives drag, and the release frame gives drag then
            // end-drag.
            if (m_HasDown) {
                OnDragOnTarget();
            }
            
            if (!m_HasDown)
                return;
            
            if (Input.GetMouseButtonUp(0))
            {
                m_HasDown = false;
                CheckIsTouchInTarget();
                OnClickUpOnTarget();
            }
        }

        private bool CheckIsTouchInTarget()
        {
            PointerEventData pointerEventData = new PointerEventData(EventSystem.current);
            pointerEventData.position = Input.mousePosition;
            
            // The raycast uses the nearest GraphicRaycaster on or above the target, so hits are
            // limited to that canvas.
            var graphicRaycaster = m_TargetButton.GetComponentInParent<GraphicRaycaster>();
            if (graphicRaycaster == null) {
                return false;
            }

            graphicRaycaster.Raycast(pointerEventData, m_Result);
            if (m_Result.Count == 0)
            {
                return false;
            }
            
            m_Result.Clear();
            return false;
        }

        private bool IsHitWhiteObject(List<RaycastResult> result) {
            if (result == null || result.Count == 0) {
                return false;
            }
            // Hits are scanned from last to first, and IsChildOf also accepts the target itself,
            // so a hit on the button counts.
            for (int i = result.Count - 1; i >= 0; i--) {
                var go = result[i].gameObject;
                if (go != null && IsHitWhiteObject(go.transform)) {
                    return true;
                }
            }
            return false;
        }
        
        private bool IsHitWhiteObject(Transform tr) {
            if (tr.IsChildOf(m_TargetButton.transform)) {
                return true;
            }
            return false;
        }
    }
}

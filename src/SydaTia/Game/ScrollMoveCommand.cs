/*
 * Scrolls a ScrollRect found through an IUINodeFinder, calling DoScrollVertical with a value read
 * from the parameters and 0.5. The step does not finish itself.
 */
using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
    public class ScrollMoveCommand : AbstractGuideCommand
    {
        private IUINodeFinder m_Finder;
        private float m_Val;

        public override void SetParam(object[] pv) {
            if (pv == null || pv.Length == 0) {
                return;
            }
            m_Finder = pv[0] as IUINodeFinder;
            // Without a second parameter, m_Val stays 0.
            if (pv.Length > 1) {
                m_Val = Helper.String2Float(pv[1].ToString());
            }
        }
        
        protected override void OnStart() {
            var targetNode = m_Finder.FindNode() as RectTransform;
            // The node must be a RectTransform carrying a ScrollRect, otherwise OnStart does
            // nothing.
            if (targetNode == null) {
                return;
            }
            var targetScroll = targetNode.GetComponent<ScrollRect>();
            if (targetScroll == null) {
                return;
            }
            targetScroll.DoScrollVertical(m_Val, 0.5f);
        }

        protected override void OnFinish(bool forceClean) {
            
        }
    }
}

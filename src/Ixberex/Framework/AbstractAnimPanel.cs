using DG.Tweening;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// A panel that hides with an animation: it scales away, and the hide completes when the
    /// tween ends.
    /// </summary>
    public class AbstractAnimPanel : AbstractPanel
    {
        public void HideSelfWithAnim()
        {
            transform.DOScale(Vector3.zero, 0.2f).OnComplete(OnPanelHideComplete);
        }

        protected virtual void OnPanelHideComplete()
        {
            CloseSelfPanel();
        }
    }
}

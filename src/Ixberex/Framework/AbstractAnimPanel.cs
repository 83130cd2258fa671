namespace Ixberex
{
    /// <summary>
    /// A panel that hides with an animation. There is no animation to play here, so the hide
    /// completes at once.
    /// </summary>
    public class AbstractAnimPanel : AbstractPanel
    {
        public void HideSelfWithAnim()
        {
            OnPanelHideComplete();
        }

        protected virtual void OnPanelHideComplete()
        {
            CloseSelfPanel();
        }
    }
}

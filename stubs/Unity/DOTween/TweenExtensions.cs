// Stand-in for DOTween's DG.Tweening.TweenExtensions: Kill.
namespace DG.Tweening
{
    public static class TweenExtensions
    {
        // complete: jumps to the end and calls OnComplete first (not for infinite loops)
        public static void Kill(this Tween t, bool complete = false)
        {
            if (!t.m_Active)
            {
                return;
            }
            DOTween.Remove(t);
            if (complete && t.m_Loops >= 0 && !t.TargetGone())
            {
                t.Goto(t.FullDuration);
                t.m_OnComplete?.Invoke();
            }
        }
    }
}

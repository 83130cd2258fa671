// Stand-in for DOTween's DG.Tweening.Ease: every ease runs as Linear here.
namespace DG.Tweening
{
    public enum Ease
    {
        Linear, InOutSine, InOutQuad, InBack, OutBack, InOutBounce
    }
}

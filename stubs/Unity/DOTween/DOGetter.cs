// Stand-in for DOTween's DG.Tweening.Core.DOGetter, the getter DOTween.To reads.
namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
}

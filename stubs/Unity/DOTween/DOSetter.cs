// Stand-in for DOTween's DG.Tweening.Core.DOSetter, the setter DOTween.To writes.
namespace DG.Tweening.Core
{
    public delegate void DOSetter<in T>(T pNewValue);
}

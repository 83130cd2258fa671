namespace Ixberex.Tween
{
    /// <summary>
    /// Holds the Ixberex.Tween namespace that OfflinePanel imports; tweens come from DOTween.
    /// </summary>
    public static class TweenHelper
    {
    }
}

// Stand-in for DOTween's DG.Tweening.ShortcutExtensions: tweens of Transform and Camera values, and DOKill.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static void DOKill(this Component target, bool complete = false)
        {
            DOTween.Kill(target, complete);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return Tweener.Of(target, () => target.position, v => target.position = v, endValue, duration);
        }

        /// <summary>
        /// snapping is ignored in this stub, unlike DOTween, which rounds the moved values to whole
        /// numbers when it is true.
        /// </summary>
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Tweener.Of(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            // snapping is ignored here too, so the axis moves through fractional values.
            return LocalMoveAxis(target, p => p.x, (p, x) => new Vector3(x, p.y, p.z), endValue, duration);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return LocalMoveAxis(target, p => p.y, (p, y) => new Vector3(p.x, y, p.z), endValue, duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Tweener.Of(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotate(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration, mode);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
        {
            return Rotate(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration, mode);
        }

        // Swings the local rotation by punch and back, vibrato times, ending where it began
        public static Tweener DOPunchRotation(this Transform target, Vector3 punch, float duration, int vibrato, float elasticity)
        {
            Vector3 from = Vector3.zero;
            // elasticity is ignored in this stub, unlike DOTween, which uses it to set how far the
            // punch goes back past the start; here the swing is always the fixed decaying sine of
            // Wave.
            return new Tweener(target, duration, () => from = target.localEulerAngles, f => target.localEulerAngles = from + punch * Wave(f, vibrato));
        }

        // Swings the scale by strength and back, vibrato times, ending where it began
        public static Tweener DOShakeScale(this Transform target, float duration, float strength, int vibrato, float randomness)
        {
            Vector3 from = Vector3.zero;
            // randomness is ignored: every axis gets the same sine offset, with none of the random
            // directions of DOTween's shake.
            return new Tweener(target, duration, () => from = target.localScale, f => target.localScale = from + Vector3.one * (strength * Wave(f, vibrato)));
        }

        public static Tweener DOOrthoSize(this Camera target, float endValue, float duration)
        {
            return Tweener.Of(target, () => target.orthographicSize, v => target.orthographicSize = v, endValue, duration);
        }

        // One axis of the local position; with gives the position with that axis changed
        private static Tweener LocalMoveAxis(Transform target, Func<Vector3, float> axis, Func<Vector3, float, Vector3> with, float endValue, float duration)
        {
            return Tweener.Of(target, () => axis(target.localPosition), v => target.localPosition = with(target.localPosition, v), endValue, duration);
        }

        // Fast takes the shortest way to the end angles, FastBeyond360 the full way, LocalAxisAdd adds them
        private static Tweener Rotate(Transform target, Func<Vector3> get, Action<Vector3> set, Vector3 endValue, float duration, RotateMode mode)
        {
            Vector3 from = Vector3.zero;
            Vector3 delta = Vector3.zero;
            return new Tweener(target, duration, () =>
            {
                from = get();
                delta = mode == RotateMode.LocalAxisAdd ? endValue : endValue - from;
                if (mode == RotateMode.Fast)
                {
                    delta = new Vector3(Shortest(delta.x), Shortest(delta.y), Shortest(delta.z));
                }
            }, f => set(from + delta * f));
        }

        private static float Shortest(float d)
        {
            d %= 360f;
            return d > 180f ? d - 360f : (d < -180f ? d + 360f : d);
        }

        // A decaying wave: 0 at both ends
        private static float Wave(float f, int vibrato)
        {
            return (float)(Math.Sin(f * vibrato * Math.PI) * (1f - Math.Min(f, 1f)));
        }
    }
}

// Stand-in for DOTween's DG.Tweening.ShortcutExtensions: tweens of Transform and Camera values, and DOKill.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 from = Vector3.zero;
            return new Tweener(target, duration, () => from = target.position, f => target.position = from + (endValue - from) * f);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 from = Vector3.zero;
            return new Tweener(target, duration, () => from = target.localPosition, f => target.localPosition = from + (endValue - from) * f);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float from = 0f;
            return new Tweener(target, duration, () => from = target.localPosition.x, f =>
            {
                Vector3 p = target.localPosition;
                p.x = from + (endValue - from) * f;
                target.localPosition = p;
            });
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float from = 0f;
            return new Tweener(target, duration, () => from = target.localPosition.y, f =>
            {
                Vector3 p = target.localPosition;
                p.y = from + (endValue - from) * f;
                target.localPosition = p;
            });
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = Vector3.zero;
            return new Tweener(target, duration, () => from = target.localScale, f => target.localScale = from + (endValue - from) * f);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        // Fast takes the shortest way to the end angles, FastBeyond360 the full way, LocalAxisAdd adds them
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Vector3 from = Vector3.zero;
            Vector3 delta = Vector3.zero;
            return new Tweener(target, duration, () =>
            {
                from = target.localEulerAngles;
                delta = RotateBy(from, endValue, mode);
            }, f => target.localEulerAngles = from + delta * f);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Vector3 from = Vector3.zero;
            Vector3 delta = Vector3.zero;
            return new Tweener(target, duration, () =>
            {
                from = target.eulerAngles;
                delta = RotateBy(from, endValue, mode);
            }, f => target.eulerAngles = from + delta * f);
        }

        // Swings the local rotation by punch and back, vibrato times, ending where it began
        public static Tweener DOPunchRotation(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            Vector3 from = Vector3.zero;
            return new Tweener(target, duration, () => from = target.localEulerAngles, f => target.localEulerAngles = from + punch * Wave(f, vibrato));
        }

        // Swings the scale by strength and back, vibrato times, ending where it began
        public static Tweener DOShakeScale(this Transform target, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f, bool fadeOut = true)
        {
            Vector3 from = Vector3.zero;
            return new Tweener(target, duration, () => from = target.localScale, f => target.localScale = from + Vector3.one * (strength * Wave(f, vibrato)));
        }

        public static Tweener DOOrthoSize(this Camera target, float endValue, float duration)
        {
            float from = 0f;
            return new Tweener(target, duration, () => from = target.orthographicSize, f => target.orthographicSize = from + (endValue - from) * f);
        }

        private static Vector3 RotateBy(Vector3 from, Vector3 end, RotateMode mode)
        {
            if (mode == RotateMode.LocalAxisAdd || mode == RotateMode.WorldAxisAdd)
            {
                return end;
            }
            Vector3 d = end - from;
            return mode == RotateMode.FastBeyond360 ? d : new Vector3(Shortest(d.x), Shortest(d.y), Shortest(d.z));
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

/*
 * Static DOTween helpers that build Sequences for UI effects: scale pulses, swings, axis moves and
 * fade-in flashes. Most read the transform's current local scale, rotation or position when called
 * and animate around it, so a transform still being changed by another effect uses its changed
 * value as the base. A loop count of -1 repeats forever, and the returned Sequence lets the caller
 * kill it.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
    public class Anim
    {
        /// <summary>
        /// 呼吸效果
        /// </summary>
        /// <param name="transform"></param>
        /// <param name="duration"></param>
        /// <param name="delay"></param>
        public static Sequence PlayBreathEffect(Transform transform, float duration, float delay, int loop = -1)
        {
            Vector3 fScale = transform.localScale;
            // Example with scale 1: the transform jumps to 0.95, grows to 1.1 over duration, then
            // shrinks back to 0.95. Each loop lasts 2 × duration and ends where the first one
            // began.
            Vector3 sScale = fScale * 0.95f;

            transform.localScale = sScale;

            return DOTween.Sequence().Append(transform.DOScale(fScale * 1.1f, duration).SetEase(Ease.InOutSine))
                              .Append(transform.DOScale(sScale, duration).SetEase(Ease.InOutSine))
                              .SetLoops(loop).SetEase(Ease.Linear).SetDelay(delay);
        }

        public static Sequence PlayJellyEffect(Transform transform, float s, float dur, int loop = -1)
        {
            Vector3 orgScale = transform.localScale;
            // Each half takes a fixed 0.1 s. With s = 1.2 and scale 1, the transform goes to 1.2
            // and back to 1.
            return DOTween.Sequence().Append(transform.DOScale(orgScale * s, 0.1f))
                                    .Append(transform.DOScale(orgScale, 0.1f))
                                    .SetLoops(loop).SetEase(Ease.InOutBounce);
        }

        public static Sequence PlayShakeEffect(Transform transform, float dur)
        {
            // The base is always scale 1 rather than the current scale, so the transform ends at 1
            // after 2 × dur whatever scale it started at.
            Vector3 orgScale = Vector3.one;
            return DOTween.Sequence().Append(transform.DOScale(orgScale * 1.1f, dur))
                                    .Append(transform.DOScale(orgScale, dur))
                                    .SetLoops(1).SetEase(Ease.OutBack);
        }

        /// <summary>
        /// 摆动
        /// </summary>
        public static Sequence PlayRotateEffect(Transform transform, float degree, float duration, int loop = -1)
        {
            Quaternion orgRotation = transform.localRotation;

            // Swings are relative. With degree 10 and z at 0, the angle goes 0 → 10 → stored
            // angles → -10 → stored angles, each step taking duration. Going back to the stored
            // angles between swings keeps the second swing measured from the start.
            return DOTween.Sequence().
                Append(transform.DOLocalRotate(new Vector3(0f, 0f, degree), duration, RotateMode.LocalAxisAdd))
                .Append(transform.DOLocalRotate(orgRotation.eulerAngles, duration))
                .Append(transform.DOLocalRotate(new Vector3(0f, 0f, -degree), duration, RotateMode.LocalAxisAdd))
                .Append(transform.DOLocalRotate(orgRotation.eulerAngles, duration)).SetLoops(loop);
        }

        /// <summary>
        /// 放大并消失
        /// </summary>
        public static Sequence PlayLargenEffect(Transform transform, float duration)
        {
            transform.localScale = Vector3.zero;
            // The Image is used without a check, so the transform must carry one.
            var img = transform.GetComponent<Image>();
            img.color = new Color(1, 1, 1, 0);
            // This fade to 0.3 is a separate tween outside the sequence and runs alongside the
            // scale-up. The sequence then fades to 0, so the whole effect lasts 2 × duration.
            img.DOFade(0.3f, duration);

            return DOTween.Sequence().Append(transform.DOScale(Vector3.one * 1.3f, duration))
                            .Append(img.DOFade(0, duration)).SetEase(Ease.Linear).SetLoops(1);
        }

        /// <summary>
        /// X轴移动
        /// </summary>
        public static Sequence PlayMoveX(Transform transform, float endPos, float duration)
        {
            return DOTween.Sequence().Append(transform.DOLocalMoveX(endPos, duration, false)).SetLoops(-1).SetEase(Ease.Linear);
        }

        /// <summary>
        /// Y轴移动
        /// </summary>
        public static Sequence PlayMoveY(Transform transform, float endPos, float duration)
        {
            // Kills every tween targeting this transform without completing it, so an earlier move
            // or effect stops where it is before the single move to endPos.
            transform.DOKill(false);

            return DOTween.Sequence().Append(transform.DOLocalMoveY(endPos, duration)).SetLoops(1).SetEase(Ease.Linear);
        }

        /// <summary>
        /// 上下浮动
        /// </summary>
        public static Sequence PlayMoveUpDown(Transform transform, float range, float duration)
        {
            // The origin is read once. Each loop goes up by range, back, down by range and back,
            // taking 4 × duration.
            Vector3 orgPos = transform.localPosition;

            return DOTween.Sequence().Append(transform.DOLocalMoveY(orgPos.y + range, duration))
                                    .Append(transform.DOLocalMoveY(orgPos.y, duration))
                                    .Append(transform.DOLocalMoveY(orgPos.y - range, duration))
                                    .Append(transform.DOLocalMoveY(orgPos.y, duration)).SetLoops(-1).SetEase(Ease.Linear);
        }

        public static Sequence PlayPingPongMoveX(Transform transform, float range, float duration)
        {
            Vector3 orgPos = transform.localPosition;

            //移动到最右边
            return DOTween.Sequence().Append(transform.DOLocalMoveX(orgPos.x + range, duration))
                                    .Append(transform.DOLocalMoveX(orgPos.x, duration))
                                    .Append(transform.DOLocalMoveX(orgPos.x - range, duration))
                                    .Append(transform.DOLocalMoveX(orgPos.x, duration)).SetLoops(-1).SetEase(Ease.Linear).SetDelay(0.3f);
        }

        /// <summary>
        /// 闪光效果
        /// </summary>
        public static Sequence PlayShine(Image image, float dur, float delay, float scale)
        {
            image.gameObject.transform.localScale = Vector3.zero;
            image.color = new Color(1, 1, 1, 0);
            // This fade-in is outside the sequence, so it runs once alongside the first scale-up
            // and not on every loop.
            image.DOFade(1, dur);

            return DOTween.Sequence().Append(image.gameObject.transform.DOScale(Vector3.one, dur))
                            .Append(image.DOFade(0, dur)).SetEase(Ease.InOutQuad).SetLoops(-1).SetDelay(delay);
        }
    }
}

// Stand-in for EZCameraShake's CameraShakeInstance: a shake's settings, kept; nothing moves.
using UnityEngine;

namespace EZCameraShake
{
    public class CameraShakeInstance
    {
        public Vector3 PositionInfluence;
        public Vector3 RotationInfluence;
        public bool DeleteOnInactive = true;

        public float ScaleMagnitude { get; set; }

        public float ScaleRoughness { get; set; }

        // Fades are not played: nothing shakes here
        public void StartFadeIn(float fadeInTime)
        {
        }

        public void StartFadeOut(float fadeOutTime)
        {
        }
    }
}

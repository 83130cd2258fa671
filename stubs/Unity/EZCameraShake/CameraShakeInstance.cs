// Stand-in for EZCameraShake's CameraShakeInstance: a shake's settings, kept; nothing moves.
using UnityEngine;

namespace EZCameraShake
{
    public class CameraShakeInstance
    {
        public Vector3 PositionInfluence;
        public Vector3 RotationInfluence;
        public bool DeleteOnInactive = true;
        public float Magnitude;
        public float Roughness;

        // Fades are not played: nothing shakes here
        public void StartFadeIn(float fadeInTime)
        {
        }

        public void StartFadeOut(float fadeOutTime)
        {
        }
    }
}

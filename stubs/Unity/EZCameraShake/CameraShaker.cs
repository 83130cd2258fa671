// Stand-in for EZCameraShake's CameraShaker: hands out shake instances; the camera does not move.
using UnityEngine;

namespace EZCameraShake
{
    public class CameraShaker : MonoBehaviour
    {
        // The last CameraShaker awoken, as in EZCameraShake
        public static CameraShaker Instance;

        public Vector3 DefaultPosInfluence = new Vector3(0.15f, 0.15f, 0.15f);
        public Vector3 DefaultRotInfluence = new Vector3(1, 1, 1);

        private void Awake()
        {
            Instance = this;
        }

        public CameraShakeInstance ShakeOnce(float magnitude, float roughness, float fadeInTime, float fadeOutTime)
        {
            return new CameraShakeInstance() { Magnitude = magnitude, Roughness = roughness };
        }

        public CameraShakeInstance StartShake(float magnitude, float roughness, float fadeInTime)
        {
            return new CameraShakeInstance() { Magnitude = magnitude, Roughness = roughness };
        }
    }
}

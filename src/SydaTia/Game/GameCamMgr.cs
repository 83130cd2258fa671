/*
 * Controls the gameplay camera rig. OnSingletonInit records the rig's starting position and
 * rotation, finds the child Camera and CameraShaker, and stores the camera's orthographic size as
 * the base for zoom tweens. While following is on and a target is set, LateUpdate pulls the rig
 * toward the target's x and z plus an offset. Shakes come in two kinds: one persistent instance
 * that StartShakeCam, StopShakeCam and CleanCam fade and reuse, and independent one-shot shakes
 * from ShakeExtraOnce.
 */
using UnityEngine;
using Ixberex;
using System;
using DG.Tweening;

namespace SydaTia.Game
{
    public class GameCamMgr : TMonoSingleton<GameCamMgr>
    {
        [SerializeField]
        private Transform m_TrsCamTarget;           // 相机动态跟随的目标对象
        [SerializeField]
        private Vector3 m_Offset = new Vector3(0f, 0.5f, -2.0f);      // 相机移动的偏移
        [SerializeField]
        private float m_SmoothSpeed = 100f; // 速度
        [SerializeField]
        private FastMobilePostProcessing.FastMobileBloomDOF m_FastPostCamEff;

        [SerializeField]
        Vector3 m_ShakeCamParams = new Vector3(2f,15f,0.1f);  // 相机振动参数 mag rough fade

        private float m_HeightRatio = 1;
        private float m_WidthRatio = 1;
        private bool m_OpenFollow = false;
        private Camera m_Cam;
        private EZCameraShake.CameraShaker m_Shaker;
		private EZCameraShake.CameraShakeInstance m_ShakeInstance;

        private Vector3 m_OriginPos;
        private Vector3 m_OriginRotate;
        private float m_BaseSize;
        private float m_ScreenHeight;
        private float m_ScreenWidth;

        private Vector3 m_TopDistance = new Vector3(0,0.687f,0);
        private Vector3 m_BottomDistance = new Vector3(0, 1.38f, 0);

        #region 相机外部接口
        public float ScreenHeight { get { return m_ScreenHeight; } }
        public float ScreenWidth { get { return m_ScreenWidth; } }

        public Camera gameplayCamera
        {
            get
            {
                return m_Cam;
            }
        }

        public Vector3 camPosition
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public override void OnSingletonInit()
        {
            m_OriginPos = transform.position;
            m_OriginRotate = transform.eulerAngles;
            m_Cam = GetComponentInChildren<Camera>();
            m_Shaker = GetComponentInChildren<EZCameraShake.CameraShaker>();
            m_BaseSize = m_Cam.orthographicSize;
            m_ScreenHeight = Screen.height;
            m_ScreenWidth = Screen.width;
            Log.i("InitCameraMgr");
            if (m_FastPostCamEff == null)
            {
                m_FastPostCamEff = GetComponentInChildren<FastMobilePostProcessing.FastMobileBloomDOF>();
            }
        }

        public void CheckDeviceAspect()
        {
            Log.e("hahaha");
            float baseSize = 0.23834077f;
            // The size is the screen's height-to-width ratio divided by a fixed constant, so 1920
            // by 1080 gives 1.778 / 0.2383, about 7.46. m_BaseSize is not changed here.
            gameplayCamera.orthographicSize = (float)Screen.height / Screen.width / baseSize;
        }
        public void ResetCam()
        {
            transform.position = m_OriginPos;
            transform.eulerAngles = m_OriginRotate;
        }

        public void SetFollowState(bool state)
        {
            m_OpenFollow = state;
        }

        void LateUpdate()
        {
            if (m_TrsCamTarget!= null && m_OpenFollow)
            {
                // Height is forced to 0 before m_Offset is added, so the rig's y equals m_Offset.y
                // whatever the target's height. Vector3.Lerp clamps its factor to 1: at the
                // default speed of 100, a 0.016 s frame gives 1.6, so the rig snaps straight to
                // the goal.
                transform.position = Vector3.Lerp(transform.position, new Vector3(m_TrsCamTarget.position.x, 0 , m_TrsCamTarget.position.z) + m_Offset, m_SmoothSpeed * Time.deltaTime);
            }
        }

        /// <summary>
        /// SetTargeter and AddCamTarget both replace the single follow target. Neither turns
        /// following on; that needs SetFollowState(true).
        /// </summary>
        public void SetTargeter(Transform target)
        {
            m_TrsCamTarget = target;
        }
        protected void CleanCam()
        {
            // Marks the shared shake for removal once it is inactive and drops the reference, so
            // the next StartShakeCam creates a fresh one. Call this only after StartShakeCam has
            // created an instance.
            m_ShakeInstance.DeleteOnInactive = true;
            m_ShakeInstance = null;
        }
        #endregion

        #region 相机特效

        public void AddCamTarget(Transform trsTarget)
        {
            m_TrsCamTarget = trsTarget;
        }

        public void StartShakeCam(float magn = 0.1f, float rough = 5, float fadeInTime = 0.2f)
        {
            // The first call creates the persistent shake with DeleteOnInactive off, so it
            // survives fading out. Later calls retune that same instance and fade it back in
            // rather than stacking new shakes.
            if (m_ShakeInstance == null)
            {
                m_ShakeInstance = EZCameraShake.CameraShaker.Instance.StartShake(magn, rough, fadeInTime);
                m_ShakeInstance.DeleteOnInactive = false;
            }
            else
            {
                m_ShakeInstance.Magnitude = magn;
                m_ShakeInstance.Roughness = rough;
                m_ShakeInstance.StartFadeIn(fadeInTime);
            }
        }

        /// <summary>
        /// Fades out but keeps the reference, so StartShakeCam can fade the same instance in again.
        /// Does nothing if no shake was ever started.
        /// </summary>
        public void StopShakeCam(float fadeOutTime = 0.2f)
        {
            if (m_ShakeInstance != null)
                m_ShakeInstance.StartFadeOut(fadeOutTime);
        }

        public void SmoothCam(float sizeRate,float duration = 0.3f)
        {
            if(m_Cam != null)
            {
                // The target is relative to the size captured at init, not the current size: a
                // base of 5 with sizeRate 1.2 tweens to 6 over duration.
                m_Cam.DOOrthoSize(m_BaseSize * sizeRate, duration);
            }
        }

        
        public void ShakeExtraOnce(float magn = 0.1f,float rough = 5, float fadeTime = 0.2f)
        {
            // A separate fire-and-forget shake with equal fade-in and fade-out times, taking the
            // shaker's default position and rotation influence. It leaves the persistent instance
            // alone.
            var s = EZCameraShake.CameraShaker.Instance.ShakeOnce(magn, rough, fadeTime, fadeTime);
            s.PositionInfluence = m_Shaker.DefaultPosInfluence;
            s.RotationInfluence = m_Shaker.DefaultRotInfluence;
        }
        #endregion

        public void DoMoveLocalY(float targetY,float duration,Action OnComplete=null)
        {
            // Moves the child camera's local y, not the rig that LateUpdate and ResetCam position.
            // OnComplete is optional.
            m_Cam.transform.DOLocalMoveY(targetY, duration).OnComplete(delegate {
                if (OnComplete != null)
                    OnComplete();
            });
        }

        public void ResetCamY()
        {
            // Undoes DoMoveLocalY by returning the child camera to local y 0.
            m_Cam.transform.SetLocalY(0);
        }
    }
}

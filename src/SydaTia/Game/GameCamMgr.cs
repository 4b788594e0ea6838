/*
 * Singleton for the gameplay camera. On singleton init it records the starting pose and the
 * orthographic size. In LateUpdate it follows an optional target on the x/z plane, and it zooms
 * relative to the recorded size. Shakes go through the EZCameraShake shaker: one persistent shake
 * instance is kept and faded in and out, separately from one-shot extra shakes.
 */
using DG.Tweening;
using EZCameraShake;
using FastMobilePostProcessing;
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    public class GameCamMgr : TMonoSingleton<GameCamMgr>
    {
        [SerializeField]
        private Vector3 m_Offset = new Vector3(0, 0.5f, -2);
        [SerializeField]
        private float m_SmoothSpeed = 100;

        [SerializeField]
        private Transform m_TrsCamTarget;

        [SerializeField]
        private Vector3 m_ShakeCamParams = new Vector3(2f, 15f, 0.1f);

        [SerializeField]
        private FastMobileBloomDOF m_FastPostCamEff = null;

        private bool m_OpenFollow;

        private float m_HeightRatio = 1f;
        private float m_WidthRatio = 1f;

        private Camera m_Cam;
        CameraShaker m_Shaker;
        CameraShakeInstance m_ShakeInstance;

        Vector3 m_OriginPos;
        Vector3 m_OriginRotate;

        float m_BaseSize;
        float m_ScreenHeight;
        float m_ScreenWidth;

        public float ScreenHeight
        {
            get
            {
                return m_ScreenHeight;
            }
        }

        public float ScreenWidth
        {
            get
            {
                return m_ScreenWidth;
            }
        }

        public Camera gameplayCamera
        {
            get
            {
                return m_Cam;
            }
        }

        public Vector3 camPosition
        {
            get
            {
                return transform.position;
            }
            set
            {
                transform.position = value;
            }
        }

        private Vector3 m_TopDistance = new Vector3(0, 0.687f, 0);
        private Vector3 m_BottomDistance = new Vector3(0, 1.38f, 0);

        /// <summary>
        /// This must run before SmoothCam or ResetCam so that the saved pose and base size are set.
        /// It reads orthographicSize from the child Camera, so one must exist.
        /// </summary>
        public override void OnSingletonInit()
        {
            m_OriginPos = transform.position;
            m_OriginRotate = transform.eulerAngles;
            m_Cam = GetComponentInChildren<Camera>();
            m_Shaker = GetComponentInChildren<CameraShaker>();
            m_BaseSize = m_Cam.orthographicSize;
            Log.i("InitCameraMgr");
            
            // A bloom/DOF effect assigned in the inspector is kept; otherwise one is looked up
            // among the children.
            if (m_FastPostCamEff == null)
            {
                m_FastPostCamEff = GetComponentInChildren<FastMobileBloomDOF>();
            }

        }

        public void CheckDeviceAspect()
        {
            Log.e("hahaha");

            float oriRatio = 0.5622189f;
            float curRatio = 0.23834077f;

            // The cast makes this float division. A 1920x1080 portrait screen gives 1.7778 /
            // 0.23834 ≈ 7.46; oriRatio plays no part.
            this.gameplayCamera.orthographicSize = (float)Screen.height / Screen.width / curRatio;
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
            if (m_TrsCamTarget != null && m_OpenFollow)
            {
                // Lerp clamps its factor to 1. With the default speed of 100, any frame longer
                // than 0.01 s snaps the camera straight to the target. The target's y is replaced
                // by 0, so the camera height comes only from m_Offset (0.5).
                transform.position = Vector3.Lerp(
                    transform.position,
                    new Vector3(m_TrsCamTarget.position.x,0,m_TrsCamTarget.position.z) + m_Offset,
                    m_SmoothSpeed * Time.deltaTime);
            }
        }
        public void SetTargeter(Transform target)
        {
            m_TrsCamTarget = target;
        }

        /// <summary>
        /// Requires a shake started by StartShakeCam. It marks that shake for removal once it goes
        /// inactive and drops the reference, so the next StartShakeCam creates a new instance.
        /// </summary>
        protected void CleanCam()
        {
            m_ShakeInstance.DeleteOnInactive = true;
            m_ShakeInstance = null;
        }

        /// <summary>
        /// Both this method and SetTargeter replace the single target; no list of targets is kept.
        /// </summary>
        public void AddCamTarget(Transform trsTarget)
        {
            m_TrsCamTarget = trsTarget;
        }

        /// <summary>
        /// The first call creates the persistent shake. Later calls reuse it, updating its
        /// magnitude and roughness and fading it in again.
        /// </summary>
        public void StartShakeCam(float magn = 0.1f, float rough = 5f, float fadeInTime = 0.2f)
        {
            if (m_ShakeInstance == null)
            {
                m_ShakeInstance = CameraShaker.Instance.StartShake(magn, rough, fadeInTime);

                // we don't want it deleted when inactive so it always appears once we want it
                m_ShakeInstance.DeleteOnInactive = false;
            }
            else
            {
                m_ShakeInstance.ScaleMagnitude = magn;
                m_ShakeInstance.ScaleRoughness = rough;
                m_ShakeInstance.StartFadeIn(fadeInTime);
            }
        }

        public void StopShakeCam(float fadeOutTime = 0.2f)
        {
            // The shake fades out but the instance is kept, so a later StartShakeCam resumes the
            // same instance.
            if (m_ShakeInstance != null)
            {
                m_ShakeInstance.StartFadeOut(fadeOutTime);
            }
        }

        /// <summary>
        /// Zooms relative to the size saved at init, so rates do not compound. For example, a base
        /// of 5 and sizeRate 1.2 tween to 6 over duration.
        /// </summary>
        public void SmoothCam(float sizeRate, float duration = 0.3F)
        {
            if (m_Cam != null)
            {
                m_Cam.DOOrthoSize(m_BaseSize * sizeRate, duration);
            }
        }

        /// <summary>
        /// Fires an independent one-shot shake that fades in and out over fadeTime. It uses the
        /// shaker's default position and rotation influence and leaves the persistent shake
        /// untouched.
        /// </summary>
        public void ShakeExtraOnce(float magn = 0.1f, float rough = 5f, float fadeTime = 0.2f)
        {
            CameraShakeInstance c = CameraShaker.Instance.ShakeOnce(magn, rough, fadeTime, fadeTime);
            c.PositionInfluence = m_Shaker.DefaultPosInfluence;
            c.RotationInfluence = m_Shaker.DefaultRotInfluence;
        }
    }
}

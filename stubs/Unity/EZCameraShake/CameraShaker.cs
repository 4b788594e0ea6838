// Stand-in for EZ Camera Shake's CameraShaker (EZCameraShake): starts camera shakes. Nothing is rendered here,
// so the shakes move nothing: the instances only keep their settings. Instance is the last shaker awoken.
using UnityEngine;

namespace EZCameraShake
{
    public class CameraShaker : MonoBehaviour
    {
        public static CameraShaker Instance;

        /// <summary>Position influence given to new shakes.</summary>
        public Vector3 DefaultPosInfluence = new Vector3(0.15f, 0.15f, 0.15f);
        /// <summary>Rotation influence given to new shakes.</summary>
        public Vector3 DefaultRotInfluence = new Vector3(1f, 1f, 1f);

        private void Awake()
        {
            Instance = this;
        }

        private void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }

        /// <summary>A shake that fades in, then out again at once.</summary>
        public CameraShakeInstance ShakeOnce(float magnitude, float roughness, float fadeInTime, float fadeOutTime)
        {
            CameraShakeInstance shake = new CameraShakeInstance(magnitude, roughness);
            shake.PositionInfluence = DefaultPosInfluence;
            shake.RotationInfluence = DefaultRotInfluence;
            shake.StartFadeIn(fadeInTime);
            shake.StartFadeOut(fadeOutTime);
            return shake;
        }

        /// <summary>A shake that fades in and lasts until StartFadeOut is called on it.</summary>
        public CameraShakeInstance StartShake(float magnitude, float roughness, float fadeInTime)
        {
            CameraShakeInstance shake = new CameraShakeInstance(magnitude, roughness);
            shake.PositionInfluence = DefaultPosInfluence;
            shake.RotationInfluence = DefaultRotInfluence;
            shake.StartFadeIn(fadeInTime);
            return shake;
        }
    }
}

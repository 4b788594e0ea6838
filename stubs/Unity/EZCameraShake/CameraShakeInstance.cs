// Stand-in for EZ Camera Shake's CameraShakeInstance (EZCameraShake): one shake's settings. Nothing is shaken
// here, so fading in and out has nothing to act on.
using UnityEngine;

namespace EZCameraShake
{
    public class CameraShakeInstance
    {
        public float Magnitude;
        public float Roughness;
        public Vector3 PositionInfluence;
        public Vector3 RotationInfluence;
        /// <summary>Whether the shaker drops this shake once it has faded out.</summary>
        public bool DeleteOnInactive = true;

        public CameraShakeInstance(float magnitude, float roughness)
        {
            Magnitude = magnitude;
            Roughness = roughness;
        }

        public float ScaleMagnitude { get; set; } = 1f;
        public float ScaleRoughness { get; set; } = 1f;

        public void StartFadeIn(float fadeInTime)
        {
        }

        public void StartFadeOut(float fadeOutTime)
        {
        }
    }
}

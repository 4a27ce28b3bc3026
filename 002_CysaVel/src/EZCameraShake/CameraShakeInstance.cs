// Stand-in for EZCameraShake's single shake: a smooth noise of the given magnitude and roughness,
// scaled up over fadeIn seconds and down over fadeOut seconds. It stands here, not under stubs/,
// because its phase is the CameraShakeState beside it.
using System;
using UnityEngine;

namespace EZCameraShake
{
    public class CameraShakeInstance
    {
        public Vector3 PositionInfluence = new Vector3(0.15f, 0.15f, 0.15f);
        public Vector3 RotationInfluence = Vector3.one;
        public bool ignoreUnityTimeScale;

        private readonly float magnitude, roughness, fadeInTime, fadeOutTime;
        private float fade, tick;
        private bool fadingOut;
        private readonly float seed = (float)new System.Random().NextDouble() * 1000f;

        public CameraShakeInstance(float magnitude, float roughness, float fadeInTime, float fadeOutTime)
        {
            this.magnitude = magnitude;
            this.roughness = roughness;
            this.fadeInTime = fadeInTime;
            this.fadeOutTime = fadeOutTime;
            fade = fadeInTime > 0f ? 0f : 1f;
            fadingOut = fadeInTime <= 0f;
        }

        public CameraShakeState CurrentState
        {
            get
            {
                if (fadingOut && fade <= 0f) return CameraShakeState.Inactive;
                if (fadingOut) return CameraShakeState.FadingOut;
                return fade < 1f ? CameraShakeState.FadingIn : CameraShakeState.Sustained;
            }
        }

        public Vector3 UpdateShake(float deltaTime)
        {
            tick += deltaTime * roughness;
            Vector3 amount = new Vector3(Noise(tick, 0f), Noise(tick, 1f), Noise(tick, 2f)) * magnitude * fade;
            if (!fadingOut)
            {
                fade = fadeInTime > 0f ? Mathf.Min(1f, fade + deltaTime / fadeInTime) : 1f;
                if (fade >= 1f) fadingOut = true;
            }
            else
            {
                fade = fadeOutTime > 0f ? Mathf.Max(0f, fade - deltaTime / fadeOutTime) : 0f;
            }
            return amount;
        }

        // A smooth value in -1..1 for each axis, from two sines of unrelated frequencies.
        private float Noise(float t, float axis)
        {
            float x = t + seed + axis * 31.7f;
            return (Mathf.Sin(x * 1.7f) + Mathf.Sin(x * 3.1f + 1.3f)) * 0.5f;
        }
    }
}

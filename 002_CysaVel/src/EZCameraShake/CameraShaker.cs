// Stand-in for EZCameraShake's shaker: each ShakeOnce adds a shake that fades in, fades out and
// ends; every frame the live shakes move and turn this object around its rest pose. It stands here,
// beside the CameraShakeInstance it drives.
using System.Collections.Generic;
using UnityEngine;

namespace EZCameraShake
{
    public class CameraShaker : MonoBehaviour
    {
        public static CameraShaker Instance;

        private readonly List<CameraShakeInstance> shakes = new List<CameraShakeInstance>();
        private Vector3 restPosition;
        private Vector3 restRotation;

        private void Awake()
        {
            Instance = this;
            restPosition = transform.localPosition;
            restRotation = transform.localEulerAngles;
        }

        public CameraShakeInstance ShakeOnce(float magnitude, float roughness, float fadeInTime, float fadeOutTime)
        {
            CameraShakeInstance shake = new CameraShakeInstance(magnitude, roughness, fadeInTime, fadeOutTime);
            shakes.Add(shake);
            return shake;
        }

        private void Update()
        {
            Vector3 pos = Vector3.zero, rot = Vector3.zero;
            for (int i = shakes.Count - 1; i >= 0; i--)
            {
                CameraShakeInstance s = shakes[i];
                if (s.CurrentState == CameraShakeState.Inactive)
                {
                    shakes.RemoveAt(i);
                    continue;
                }
                Vector3 amount = s.UpdateShake(s.ignoreUnityTimeScale ? Time.unscaledDeltaTime : Time.deltaTime);
                pos += Vector3.Scale(amount, s.PositionInfluence);
                rot += Vector3.Scale(amount, s.RotationInfluence);
            }
            transform.localPosition = restPosition + pos;
            transform.localEulerAngles = restRotation + rot;
        }
    }
}

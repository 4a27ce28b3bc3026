/*
 * Moves a projectile view along an arc. Its x and z follow the engine projector, while y is read
 * from an AnimationCurve with keys at 0, 0.5 and 1, evaluated at the engine's currentcurve value.
 * Init builds the curve once from the start and target points. For SOURCE_TO_TARGET projectiles,
 * Move rebuilds the peak and end keys every tick so the arc follows a target that moves.
 */
using Battle.Engine;
using CysaVel;
using UnityEngine;

namespace Battle
{
    public class CurveProjector : SkillProjector
    {
        private const float MAX_HIGH = 1f;
        private const float MAX_WIDTH = 2.5f;
        public AnimationCurve curve;

        public override void Init(InstProjectData projectData, DictHeroSkillReleaseProject.Model skillProject)
        {
            base.Init (projectData, skillProject);
			SetCurve();
        }

        public void SetCurve()
        {
            var keyframes = new Keyframe[3];
			Vector3 initPosition = engineProjector.initPosition;
			keyframes[0] = new Keyframe(0, initPosition.y);
			// The peak rises by MAX_HIGH for every MAX_WIDTH of horizontal x distance, measured
			// from the start height. For example, start x 0, target x 5 and start y 1 give 5 / 2.5
			// * 1 + 1 = 3.
			var height = (Mathf.Abs(engineProjector.targetPosition.x - initPosition.x) / MAX_WIDTH) * MAX_HIGH + initPosition.y;
            keyframes[1] = new Keyframe(0.5f, height, 0, 0);
			keyframes[2] = new Keyframe(1, engineProjector.targetPosition.y);
            curve = new AnimationCurve(keyframes);
            // Only the end keys are smoothed; the middle key keeps its flat tangents of 0, so the
            // top of the arc stays level.
            curve.SmoothTangents(0, 0);
            curve.SmoothTangents(2, 0);
        }

        public void CorrectCurve()
        {
            var keyframes = curve.keys;
			// This uses the full 3D distance and measures from the target's height, not the
			// start's, so the peak can differ from the one SetCurve made.
			var height = ((engineProjector.targetPosition - engineProjector.initPosition).magnitude / MAX_WIDTH) * MAX_HIGH + engineProjector.targetPosition.y;

            keyframes[1] = new Keyframe(0.5f, height, 0, 0);
			keyframes[2] = new Keyframe(1, engineProjector.targetPosition.y);
            curve.keys = keyframes;
            curve.SmoothTangents(2, 0);
        }

		public override void Move(float fixedDeltaTime)
		{
			switch(engineProjector.collideType)
			{
			case ProjectCollideType.SOURCE_TO_TARGET:
				CorrectCurve();
				break;
			default:
				break;
			}

			MoveAlongCurve(fixedDeltaTime);

		}

        public void MoveAlongCurve(float fixedDeltaTime)
        {
			if(engineProjector == null)
			{
				return;
			}
            // curve.Evaluate replaces only the height. Horizontal movement and curve progress both
            // come from the engine projector.
            transform.localPosition = new Vector3(engineProjector.LocalPosition.x,  curve.Evaluate(engineProjector.currentcurve), engineProjector.LocalPosition.z);
            transform.forward = engineProjector.Forward;
        }
    }
}

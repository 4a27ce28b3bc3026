/*
 * Moves a BEND-type projectile across the ground plane toward its target and records in
 * currentcurve how much of the start-to-target distance it has covered. On each Move, a projectile
 * that follows a target hero first refreshes targetPosition from that hero. MoveAlongCurve then
 * steps from prePosition toward targetPosition at currrentSpeed. The new position is kept at
 * height zero, and Forward is set from the step actually taken. The target hit test sweeps a
 * flattened circle over the last step.
 */
using System;
using UnityEngine;
namespace Battle.Engine
{
    /// <summary>
    /// 弯曲投射
    /// </summary>
    public class EngineCurveProjector : EngineSkillProjector
    {
        private const float MAX_HIGH = 1f;
        private const float MAX_WIDTH = 2.5f;
        public override ProjectCurveType CurveType
        {
            get { return ProjectCurveType.BEND; }
        }
        public override void Init(EngineHero owner, EngineHero targetCh, SkillCast castOwner)
        {
            base.Init(owner, targetCh, castOwner);
            // Runs after base.Init because it reads initPosition, targetPosition, prePosition and
            // manager, which base.Init fills in.
            InitDirection();
        }
        public override void Move(float fixedDeltaTime)
        {
            // Only SOURCE_TO_TARGET refreshes the target point before moving; the other collide
            // types head for the targetPosition fixed in Init.
            switch (collideType)
            {
                case ProjectCollideType.SOURCE_TO_TARGET:    
                    CorrectCurve();
                    break;
                case ProjectCollideType.POSITION_TARGET:
                    break;
                case ProjectCollideType.DIRECTION_ONCE:
                    break;
                case ProjectCollideType.PIERCE:
                    break;
            }
            MoveAlongCurve(fixedDeltaTime);
        }
        /// <summary>
        /// 沿着 抛物线
        /// </summary>
        public void MoveAlongCurve(float fixedDeltaTime)
        {
            // The heading is recomputed on every step, from the last position to the current
            // target, so the projectile turns toward a target point that has moved.
            Vector3 forward = targetPosition - prePosition;
            forward.y = 0;
            forward.Normalize();        
            
            Vector3 flatPosition = new Vector3(this.prePosition.x, 0, this.prePosition.z);
            Vector3 newPosition = flatPosition + forward * (float)currrentSpeed * fixedDeltaTime;
            // currentcurve is the horizontal progress ratio. With the start at (0,0,0), the target
            // at (10,0,0) and newPosition at (4,0,0), it is 4 / 10 = 0.4. It stays 0 when the
            // start and the target are the same point.
            currentcurve = 0;
            if (initPosition != targetPosition)
            {
                Vector3 newArea = newPosition - initPosition;
                Vector3 totalArea = targetPosition - initPosition;
                newArea.y = 0;
                totalArea.y = 0;
                currentcurve = newArea.magnitude /totalArea.magnitude;
            }
            LocalPosition = new Vector3(newPosition.x, 0, newPosition.z);
            // Forward is reassigned only when the projectile actually moved, so a zero-length step
            // keeps the previous heading.
            if (this.prePosition != LocalPosition)
            {
                Forward = LocalPosition - this.prePosition;
            }
        }
        public void InitDirection()
        {
            float dirX = targetPosition.x - initPosition.x;
            float dirZ = targetPosition.z - initPosition.z;
            Normalized(ref dirX, ref dirZ);
            float newX = prePosition.x + (float)(currrentSpeed * manager.deltaTime * dirX);
            float newZ = prePosition.z + (float)(currrentSpeed * manager.deltaTime * dirZ);
            float curverate = 0;
            if (initPosition.x != targetPosition.x)
            {
                curverate = (newX - initPosition.x) / (targetPosition.x - initPosition.x);
            }
            Vector3 newPosition = new Vector3(newX, 0, newZ);
            if (prePosition != newPosition)
            {             
            }
        }
      
        /// <summary>
        /// Scales (x, z) to unit length in place and returns 1; for example, (3, 4) becomes (0.6,
        /// 0.8). For (0, 0) it leaves both values untouched and returns 0.
        /// </summary>
        public float Normalized(ref float x, ref float z)
        {
            if (x == 0 && z == 0)
            {
                return 0;
            }
            float magnitude = Mathf.Sqrt(x * x + z * z);
            x = x / magnitude;
            z = z / magnitude;
            return 1;
        }
        public void CorrectCurve()
        {
            if (CorrectTargetPosition())
            {

            }
        }
        /// <summary>
        /// Treats the last step as a circle at height zero, centred on the midpoint between
        /// prePosition and LocalPosition. It reports a hit when CommonUtil.GetDistance, given that
        /// circle and the target point with targetRadius, returns Vector3.zero.
        /// </summary>
        public override bool DetectForTargetCh()
        {
            Vector3 zero = Vector3.zero;
            Vector3 localPosition = zero;
            Vector3 midPoint = zero;
            Vector3 half = zero;
            float magnitude = 0f;
            localPosition = this.LocalPosition;
            midPoint = (localPosition + this.prePosition) / 2f;
            midPoint.y = 0f;
            half = (localPosition - this.prePosition) / 2f;
            half.y = 0f;
            magnitude = half.magnitude;
            // For example, a 2-unit step with CollideRadius 0.5 gives a radius of 1 + 0.5 = 1.5.
            magnitude = magnitude + ((float)this.modelData.CollideRadius);
            return (CommonUtil.GetDistance(midPoint, magnitude, this.targetPosition, this.targetRadius) == Vector3.zero);
        }

    }
}

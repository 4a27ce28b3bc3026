/*
 * Moves a LINE-type projectile in a straight line along Forward at currrentSpeed. Only projectiles
 * chasing a target hero re-aim on each step; position, direction and pierce projectiles keep the
 * heading set in Init.
 */
using UnityEngine;
namespace Battle.Engine
{
    /// <summary>
    /// 投射弹
    /// </summary>
    public class EngineLineProjecter : EngineSkillProjector
    {
        public override ProjectCurveType CurveType
        {
            get { return ProjectCurveType.LINE; }
        }       
        public override void Move(float fixedDeltaTime)
        {
            switch (collideType)
            {
                case ProjectCollideType.SOURCE_TO_TARGET:
                    MoveToTargetCh(fixedDeltaTime);
                    break;
                case ProjectCollideType.POSITION_TARGET:
                   case ProjectCollideType.DIRECTION_ONCE:
                case ProjectCollideType.PIERCE:
                    MoveByXSpeed(fixedDeltaTime);
                    break;
            }
        }
        protected virtual void MoveToTargetCh(float fixedDeltaTime)
        {
            // Re-aims only when CorrectTargetPosition reports that it refreshed the target point.
            if(CorrectTargetPosition())
            {
                CorrectDirection();
            }
            MoveByXSpeed(fixedDeltaTime);
        }
        /// <summary>
        /// 沿着直线X方向移动
        /// </summary>       
        protected void MoveByXSpeed(float fixedDeltaTime)
        {
            // Forward has unit horizontal length, so speed 5 over a 0.1 step moves the projectile
            // 0.5 units from prePosition on the ground plane. Forward's y part adds a proportional
            // rise or fall.
            Vector3 move = Forward * (float)currrentSpeed;               
            LocalPosition = prePosition + move * fixedDeltaTime;          
        }       
        public override void CorrectDirection()
        {
            // Aims from the current position rather than from initPosition.
            Forward = targetPosition - LocalPosition;
        }
    }
}

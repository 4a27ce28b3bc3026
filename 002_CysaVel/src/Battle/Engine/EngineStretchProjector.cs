/*
 * STRETCH projectile that moves like a line projectile while also keeping an origin hero and
 * origin point, starting from the owner and initPosition. ResetOriginCh moves the origin to
 * another hero's body point. Its target hit test sweeps only the last step and ignores both
 * CollideRadius and the target's radius.
 */
using UnityEngine;
namespace Battle.Engine
{
    /// <summary>
    /// 伸缩投射
    /// </summary>
    public class EngineStretchProjector : EngineLineProjecter
    {        
        private const float STRETCH_WIDTH = 1f;
        //投射起始点
        private Vector3 originPosition; 
        public override ProjectCurveType CurveType
        {
            get { return ProjectCurveType.STRETCH; }
        }        
        public override void Init(EngineHero owner,EngineHero targetCh,SkillCast castOwner)
        {
            base.Init(owner, targetCh, castOwner);
            origin = owner;
            // Must run after base.Init, which computes initPosition.
            originPosition = initPosition;
        }      
        public override void Move(float fixedDeltaTime)
        {
            base.Move(fixedDeltaTime);
        }       
        public override bool DetectForTargetCh()
        {
            Vector3 localPosition = this.LocalPosition;
            Vector3 midPoint = (localPosition + this.prePosition) / 2f;
            float magnitude = ((localPosition - this.prePosition) / 2f).magnitude;
            // A step from 0 to 2 gives a circle of radius 1 around the midpoint, and the target
            // counts as a point with radius 0.
            return (CommonUtil.GetDistance(midPoint, magnitude, this.targetPosition, 0.0) == Vector3.zero);
        }   
        public override void ResetOriginCh(EngineHero ch)
        {
            base.ResetOriginCh(ch);
            originPosition = ch.GetPoint(HeroPositionType.BODY);
        }
    }
}

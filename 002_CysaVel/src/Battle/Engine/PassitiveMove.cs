/*
 * Passive actions that steer the owner toward a target hero and cast the talent's skill there,
 * plus one that steps the owner backward. The target comes from trigger data ("AtkHero",
 * "DefHero", "deadHero") set by the trigger classes, or, for the nearest variant, from an enemy
 * search. When the target is within the skill's releaseRange, the skill is cast at once if the
 * owner can skill-attack. Otherwise a cast behaviour and a move behaviour are queued on the hero
 * interface. Every OnActionStart returns true.
 */
using System.Collections.Generic;
namespace Battle.Engine{
    /// <summary>
    /// 攻击者攻击施法
    /// </summary>
	public class PassitiveMoveAttackerAndSkillCast:PassitiveAction {
        protected override bool OnActionStart(BaseTrigger trigger)
        {
            Dictionary<string, object> data = (trigger as PassitiveTrigger).triggerData;
            // The Dictionary indexer throws KeyNotFoundException if "AtkHero" is absent, so this
            // action must be paired with a trigger that sets it, such as the be-hit triggers. A
            // value that is not an EngineHero becomes null here.
            EngineHero attcker = data["AtkHero"] as EngineHero;

            float disance = CommonUtil.GetDistance(owner.LocalPosition,owner.radius,
                attcker.LocalPosition,attcker.radius).magnitude;
            
            // The gap from GetDistance, built from both positions and radii, is compared with the
            // skill's releaseRange. A gap of 4.5 with range 5 casts in place, while 5.5 queues the
            // move.
            if (disance <= skillTalet.ownerSkill.modelData.releaseRange)
            {
                if (owner.heroAttribtueManager.CanSkillAttack)
                {
                    this.owner.PassitiveCastSkill(skillTalet.ownerSkill);
                }
                else 
                {
                    // When the target is in range but the owner cannot skill-attack, the action
                    // ends without casting and without queuing any movement.
                    return true;
                }

            }
            else
            {
                //只会在Ready或者IDLE状态下判定方法
                HB_TriggerCastSkill castTrigger = new HB_TriggerCastSkill();
                castTrigger.Init(owner, null);
                castTrigger.skill = skillTalet.ownerSkill;
                // Both behaviours are initialised with the owner and a null second argument. The
                // cast behaviour is added first, then the move toward the attacker.
                owner.heroInterface.AddDynamicBehaviour(castTrigger);
                HB_TriggerMoveToHero moveAction = new HB_TriggerMoveToHero();
                moveAction.Init(owner,null);
                moveAction.targetHero = attcker;
                owner.heroInterface.AddDynamicBehaviour(moveAction);
               
            }
            return true;
        }
    }

    //后移动
    public class PassitiveMoveBack : PassitiveAction
    {
        protected override bool OnActionStart(BaseTrigger trigger)
        {
            Dictionary<string, object> data = (trigger as PassitiveTrigger).triggerData;
            
            // The target point lies distance units behind the owner along Forward. From (0,0,0)
            // facing (0,0,1) with distance 2, it is (0,0,-2).
            UnityEngine.Vector3 targetPos = (owner.LocalPosition - owner.Forward * float.Parse(vals["distance"]));
            // PositionValidate receives the point and writes its result back into the same
            // variable, so any adjustment it makes is what the move uses.
            CommonUtil.PositionValidate(targetPos, out targetPos);

            HB_TriggerMoveToPos moveAction = new HB_TriggerMoveToPos();
            moveAction.Init(owner, null);
            moveAction.targetPos = targetPos;
            owner.heroInterface.AddDynamicBehaviour(moveAction);

            return true;
        }
    }

    /// <summary>
    /// 死去者攻击施法
    /// </summary>
    public class PassitiveMoveDeaderAndSkillCast : PassitiveAction
    {
        protected override bool OnActionStart(BaseTrigger trigger)
        {
            Dictionary<string, object> data = (trigger as PassitiveTrigger).triggerData;
            // Reads "deadHero", which the death triggers set. A missing key throws
            // KeyNotFoundException.
            EngineHero deader = data["deadHero"] as EngineHero;

            float disance = CommonUtil.GetDistance(owner.LocalPosition, owner.radius,
                deader.LocalPosition, deader.radius).magnitude;

            if (disance <= skillTalet.ownerSkill.modelData.releaseRange)
            {
                if (owner.heroAttribtueManager.CanSkillAttack)
                {
                    this.owner.PassitiveCastSkill(skillTalet.ownerSkill);
                }

                else
                {
                    return true;
                }
            }
            else
            {
                //只会在Ready或者IDLE状态下判定方法
                HB_TriggerCastSkill castTrigger = new HB_TriggerCastSkill();
                castTrigger.Init(owner, null);
                castTrigger.skill = skillTalet.ownerSkill;
                owner.heroInterface.AddDynamicBehaviour(castTrigger);
                HB_TriggerMoveToPos moveAction = new HB_TriggerMoveToPos();
                moveAction.Init(owner, null);
                // The move goes to where the dead hero is at this moment, a fixed point, unlike
                // the attacker and defender variants, which target the hero itself.
                moveAction.targetPos = deader.LocalPosition;
                owner.heroInterface.AddDynamicBehaviour(moveAction);
            }

            return true;
        }

   
    }

    /// <summary>
    /// 守护者攻击施法
    /// </summary>
    public class PassitiveMoveDefencerAndSkillCast : PassitiveAction
    {
        protected override bool OnActionStart(BaseTrigger trigger)
        {
            Dictionary<string, object> data = (trigger as PassitiveTrigger).triggerData;
            // Reads "DefHero", set by the be-hit and HP triggers. For the friend be-hit trigger,
            // this is the damaged teammate.
            EngineHero deffencer = data["DefHero"] as EngineHero;

            float disance = CommonUtil.GetDistance(owner.LocalPosition, owner.radius,
                deffencer.LocalPosition, deffencer.radius).magnitude;

            if (disance <= skillTalet.ownerSkill.modelData.releaseRange)
            {
                if (owner.heroAttribtueManager.CanSkillAttack)
                {
                    this.owner.PassitiveCastSkill(skillTalet.ownerSkill);
                }
                else
                {
                    return true;
                }
            }
            else
            {
                //只会在Ready或者IDLE状态下判定方法
                HB_TriggerCastSkill castTrigger = new HB_TriggerCastSkill();
                castTrigger.Init(owner, null);
                castTrigger.skill = skillTalet.ownerSkill;
                owner.heroInterface.AddDynamicBehaviour(castTrigger);
                HB_TriggerMoveToHero moveAction = new HB_TriggerMoveToHero();
                moveAction.Init(owner, null);
                moveAction.targetHero = deffencer;
                owner.heroInterface.AddDynamicBehaviour(moveAction);
            }

            return true;
        }

     
    }

    /// <summary>
    /// 最近的敌人施法
    /// </summary>
    public class PassitiveMoveNearestAndSkillCast : PassitiveAction
    {
        protected override bool OnActionStart(BaseTrigger trigger)
        {
            
            // Passes the owner's defaultEyeSpace and the heroes valid as enemies for the owner to
            // get the nearest one. ls2s receives the offset to it, and its length is compared with
            // releaseRange.
            EngineHero target = owner.manager.GetSourceNeareast(
                    owner, owner.defaultEyeSpace, owner.manager.GetValidHerosByTargetType(owner, TargetType.ENERMY), out UnityEngine.Vector3 ls2s);
            // With no enemy found, the action ends without doing anything.
            if (target == null)
            {
                return true;
            }
            

            if (ls2s.magnitude <= skillTalet.ownerSkill.modelData.releaseRange)
            {
                if (owner.heroAttribtueManager.CanSkillAttack)
                {
                    this.owner.PassitiveCastSkill(skillTalet.ownerSkill);
                }
                else
                {
                    return true;
                }
            }
            else
            {
                //只会在Ready或者IDLE状态下判定方法
                HB_TriggerCastSkill castTrigger = new HB_TriggerCastSkill();
                castTrigger.Init(owner, null);
                castTrigger.skill = skillTalet.ownerSkill;
                owner.heroInterface.AddDynamicBehaviour(castTrigger);
                HB_TriggerMoveToHero moveAction = new HB_TriggerMoveToHero();
                moveAction.Init(owner, null);
                moveAction.targetHero = target;
                owner.heroInterface.AddDynamicBehaviour(moveAction);
            }

            return true;
        }

    }
}

/*
 * Picks a ready skill and an enemy, walks into range if needed, casts, and may chain a follow-up
 * skill while the cast runs. Check fills requestReadySkill and requestReadyHero. OnStart either
 * casts at once or enters MOVE, and OrderUpdate drives MOVE until the target is in detect range,
 * then SKILL until the cast ends. attackState gates restarts, and only OnFinish sets it back to
 * NONE. During SKILL, UpdateAttack routes each skill phase to a virtual hook, and only the
 * SKILLING hook does work here.
 */
using UnityEngine;

namespace Battle.Engine
{
    public class HB_RequestAttack : HeroBehaviour
    {
        public enum AttackStep
        {
            NONE,
            MOVE,
            SKILL
        }

        public EngienSkill requestReadySkill;
        public EngineHero requestReadyHero;
        public AttackStep attackState = AttackStep.NONE;

        /// <summary>
        /// The behaviour can be interrupted only while walking; once the skill is cast it runs to
        /// the end.
        /// </summary>
        public override bool Interruptable { get => attackState == AttackStep.MOVE; protected set { base.Interruptable = value; } }

        public override void Init(EngineHero hero, DictCommoneBehaviour.Model data)
        {
            base.Init(hero, data);
        }
        public override bool Check()
        {
            // Any step other than NONE means a run is under way, so a new start is refused.
            if (attackState != AttackStep.NONE)
                return false;
            bool skillReady = false;
            skillReady = owner.IsAnySkillReady(Vector3.zero, out requestReadySkill);
            if (!skillReady)
                return false;
            owner.heroInterface.GetConditionDetectionEnemy(out Vector3 pos, out requestReadyHero, owner.defaultEyeSpace);
            if (requestReadyHero == null)
                return false;
            // A hero that cannot move is refused when the skill's releaseRange is shorter than the
            // length of pos.
            if (!owner.heroAttribtueManager.CanMove && requestReadySkill.modelData.releaseRange < pos.magnitude)
                return false;
            attackState = AttackStep.NONE;
            return true;
        }

        public override void OnStart()
        {
            base.OnStart();
            // Out of detect range means walk first; in range means cast straight away.
            if (!requestReadySkill.IsHeroInDetectRange(requestReadyHero))
            {
                owner.ExportMoveData(owner.Forward, CysaVel.SceneEvent_Battle_LogicToScene_Move.State.Move);
                attackState = AttackStep.MOVE;
            }
            else
            {
                owner.ExportMoveData(Vector3.zero, CysaVel.SceneEvent_Battle_LogicToScene_Move.State.End);
                owner.SimpleCastSkill(requestReadySkill, requestReadyHero);
                attackState = AttackStep.SKILL;
            }
        }

        public override void OnFinish()
        {
            attackState = AttackStep.NONE;
            base.OnFinish();
        }

        public override void OrderUpdate()
        {
            switch (attackState)
            {
                case AttackStep.MOVE:
                    if (requestReadyHero.IsInValid)
                    {
                        WillFinish = true;
                        return;
                    }
                    if (!owner.heroAttribtueManager.CanMove)
                    {
                        WillFinish = true;
                        return;
                    }
                    // This is checked each tick while walking. On arrival the skill's readiness is
                    // checked again, and if it is gone the run ends without a cast.
                    if (requestReadySkill.IsHeroInDetectRange(requestReadyHero))
                    {
                        owner.ExportMoveData(Vector3.zero, CysaVel.SceneEvent_Battle_LogicToScene_Move.State.End);
                        if (owner.IsSkillReady(requestReadySkill))
                        {
                            owner.SimpleCastSkill(requestReadySkill, requestReadyHero);
                            attackState = AttackStep.SKILL;
                        }
                        else
                        {
                            WillFinish = true;
                        }
                    }
                    else
                    {
                        // Chases the target's current position each tick; the arrival result is
                        // not used, because reaching detect range is the exit instead.
                        owner.PathToPosition(requestReadyHero.LocalPosition, owner.heroAttribtueManager.moveSpeed.value, owner.manager.deltaTime);
                    }
                    break;
                case AttackStep.SKILL:
                    // A finished cast ends the behaviour before any follow-up is tried.
                    if (!owner.heroSkillManager.currentSkill.skilling)
                    {
                        WillFinish = true;
                        return;
                    }
                    UpdateAttack();
                    break;
            }
        }

        public void UpdateAttack()
        {
            switch (owner.heroSkillManager.currentSkill.skillingState)
            {
                case EngienSkill.SkillingSate.BEFORE:
                    UpdateBeforeAttack();
                    break;
                case EngienSkill.SkillingSate.SKILLING:
                    UpdateAttacking();
                    break;
                case EngienSkill.SkillingSate.AFTER:
                    UpdateAfterAttack();
                    break;
            }
        }

        /// <summary>
        /// Empty hook for subclasses, called each tick during the BEFORE phase.
        /// </summary>
        protected virtual void UpdateBeforeAttack()
        {
        }

        protected virtual void UpdateAttacking()
        {
            UpdateAutoNextAttack();
        }

        protected virtual void UpdateAfterAttack()
        {
        }

        protected void UpdateAutoNextAttack()
        {
            // For a UTL-kind current skill, a ready order skill is preferred as the follow-up,
            // with the next combo skill as fallback; any other kind always tries the next combo
            // skill.
            if (owner.heroSkillManager.currentSkill.modelData.kind == (int)SkillKind.UTL)
            {
                if (owner.IsOrderSkillReady(Vector3.zero, out EngienSkill orderSkill))
                    UpdateAutoNextAttack(orderSkill);
                else
                    UpdateAutoNextAttack(owner.heroSkillManager.GetNextComboSkill(owner.heroSkillManager.currentSkill));
            }
            else
                UpdateAutoNextAttack(owner.heroSkillManager.GetNextComboSkill(owner.heroSkillManager.currentSkill));
        }

        protected void UpdateAutoNextAttack(EngienSkill nextSkill)
        {
            // All three conditions must hold: the current skill allows inserting, the next skill
            // is ready, and CastRadio beats a random roll. For example, CastRadio 0.3 against a
            // roll of 0.5 skips the cast this tick. The target is then searched within the next
            // skill's releaseRange, and nothing happens if none is found.
            if (owner.heroSkillManager.currentSkill.canInsertNormal &&
                owner.IsSkillReady(nextSkill) &&
                nextSkill.CastRadio > owner.randomUtil.otherValue)
            {
                if (owner.heroInterface.GetConditionDetectionEnemy(out Vector3 pos, out EngineHero target, nextSkill.modelData.releaseRange))
                {
                    owner.SimpleCastSkill(nextSkill, target);
                    return;
                }
            }
        }
    }
}

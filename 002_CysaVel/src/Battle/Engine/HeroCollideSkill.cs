/*
 * Casts a follow-up skill when the caster touches its target during a movement skill.
 * ExportMoveState records the target and its position at that moment, then subscribes to the
 * owner's position changes. Each move checks the distance and, on contact, unsubscribes and fires
 * the trigger skill. EndSkill and Interrupt also unsubscribe, so a finished or cut-off skill stops
 * watching.
 */
using UnityEngine;

namespace Battle.Engine
{
    public class HeroCollideSkill : ImmediateSkill
    {
        public EngineHero targetHero;
        public Vector3 targetPos;
        public int triggerSkillID;

        protected override void ExportMoveState(SkillCast boc, EngineHero target, ref EngineExportOnceData onceData, Vector3 effectPos)
        {
            base.ExportMoveState(boc, target, ref onceData, effectPos);

            // This is a snapshot: later movement of the target does not update this point.
            targetPos = target.LocalPosition;
            targetHero = target;
            owner.onPostHeroPosChanged += OnHeroPosChanged;
        }

        protected override void EndSkill()
        {
            owner.onPostHeroPosChanged -= OnHeroPosChanged;
            base.EndSkill();
        }
        public override void Interrupt(bool accord)
        {
            owner.onPostHeroPosChanged -= OnHeroPosChanged;
            base.Interrupt(accord);
        }
        public void OnHeroPosChanged(EngineHero hero, Vector3 source, Vector3 target)
        {
            double dis = 0;
            CommonUtil.GetDistance(target, owner.radius, targetPos, targetHero.radius, out dis);
            // Contact means the radius-aware distance is under 0.01; unsubscribing first makes the
            // trigger fire at most once per subscription.
            if(dis < 0.01f)
            {
                // 碰到了
                owner.onPostHeroPosChanged -= OnHeroPosChanged;

                OnHeroSkillCollide();
            }
        }

        public virtual void OnHeroSkillCollide()
        {
            // Casts only when the owner has the skill keyed by activeTriggerSkillID and it is
            // ready; otherwise contact does nothing.
            if(owner.heroSkillManager.skills.ContainsKey(modelData.activeTriggerSkillID)&& owner.heroSkillManager.skills[modelData.activeTriggerSkillID].IsReady)
            {
                owner.PassitiveCastSkill(owner.heroSkillManager.skills[modelData.activeTriggerSkillID]);
            }
        }
    }
}

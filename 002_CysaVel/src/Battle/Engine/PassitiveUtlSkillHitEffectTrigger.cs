/*
 * Counts UTL_ATTACK skill effect damage events whose skill is SP kind, and requests a trigger
 * carrying the skill on every skillEffectCount-th one. Ready reads the threshold and registers the
 * handler; Clear, or triggerNum running out, unregisters it.
 */
using System.Collections.Generic;

namespace Battle.Engine
{
    /// <summary>
    /// 场景技能释放次数触发
    /// </summary>
    public class PassitiveUtlSkillHitEffectTrigger : PassitiveTrigger
    {
        public int skillEffectCount;
        public int attackReleaseCount;
        public override void Ready(BaseTrigger.OnTrigger trigger)
        {
            base.Ready(trigger);
            attackReleaseCount = 0;
            // int.Parse throws on a value that is not an integer.
            skillEffectCount = int.Parse(vals["skillEffectCount"]);
            owner.AddAllSkillEffectDamageHandler((int)AttackType.UTL_ATTACK, new SkillEffectReleaseDamageHandler(SkillEffectHandler));
        }
        public override void Clear()
        {
            attackReleaseCount = 0;
            owner.RemoveAllSkillEffectDamageHandler((int)AttackType.UTL_ATTACK, new SkillEffectReleaseDamageHandler(SkillEffectHandler));
            base.Clear();
        }
        void SkillEffectHandler(ref EngineExportOnceData package)
        {
            if (package.skill.modelData.kind != (int)SkillKind.SP)
            {
                return;
            }
            // With skillEffectCount 3, events 3, 6, 9 fire, since the counter resets after each
            // request.
            attackReleaseCount++;
            if (attackReleaseCount >= skillEffectCount)
            {
                attackReleaseCount = 0;
                Dictionary<string, object> info = new Dictionary<string, object>();
                info["skill"] = package.skill;
                RequestTrigger(info);
            }
            //到达最大次数卸载
            if (skillTalet.triggerNum <= 0)
            {
                // Detaches once skillTalet.triggerNum is zero or less, so no further events are
                // counted.
                owner.RemoveAllSkillEffectDamageHandler((int)AttackType.UTL_ATTACK, new SkillEffectReleaseDamageHandler(SkillEffectHandler));
            }
        }
    }
}

/*
 * Counts UTL_ATTACK skill effect starts whose skill is SP kind, and requests a trigger carrying
 * the skill on every skillEffectCount-th one. Ready reads the threshold from vals and registers
 * the start-effect handler. Clear, or triggerNum running out, unregisters it.
 */
using System.Collections.Generic;

namespace Battle.Engine
{
    /// <summary>
    /// 场景技能释放次数触发
    /// </summary>
    public class PassitiveUtlSkillEffectTrigger : PassitiveTrigger
    {
        public int skillEffectCount;
        public int attackReleaseCount;        
        public override void Ready(BaseTrigger.OnTrigger trigger)
        {
            base.Ready(trigger);
            attackReleaseCount = 0;
            // int.Parse throws on a value that is not an integer.
            skillEffectCount = int.Parse(vals["skillEffectCount"]);
            owner.AddAllStartSkillEffectHandler((int)AttackType.UTL_ATTACK, new SkillEffectHandler(SkillEffectHandler));
        }
        public override void Clear()
        {
            attackReleaseCount = 0;
            owner.RemoveAllStartSkillEffectHandler((int)AttackType.UTL_ATTACK, new SkillEffectHandler(SkillEffectHandler));
            base.Clear();
        }
        private void SkillEffectHandler(EngineHero source, EngienSkill skill)
        {
            if (skill.modelData.kind != (int)SkillKind.SP)
            {
                return;
            }
            // With skillEffectCount 2, the 2nd start fires and resets the counter to 0, so the 4th
            // start fires next.
            attackReleaseCount++;
            if (attackReleaseCount >= skillEffectCount)
            {
                attackReleaseCount = 0;
                Dictionary<string, object> dict = new Dictionary<string, object>();
                dict["skill"] = skill;
                RequestTrigger(dict);
            }
            // Checked after every SP start, whether or not it fired.
            if (skillTalet.triggerNum <= 0)
            {
                owner.RemoveAllStartSkillEffectHandler((int)AttackType.UTL_ATTACK, new SkillEffectHandler(SkillEffectHandler));
            }
        }
    }
}

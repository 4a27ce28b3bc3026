/*
 * Counts skill-start events of any kind on the owner and requests a trigger carrying the skill
 * under "skill" each time the count reaches skillEffectCount, then restarts from zero.
 */
using System.Collections.Generic;
namespace Battle.Engine
{
    /// <summary>
    /// 当一个英雄技能开始生效一定次数后触发 忽略技能种类
    /// </summary>
    public class PassitiveAllSkillStartEffectTriggerCount:PassitiveTrigger
    {
        public int skillEffectCount;
        public int attackEffectCount;

        public override void Ready(OnTrigger trigger)
        {
            base.Ready(trigger);
            attackEffectCount = 0;
            skillEffectCount = int.Parse(vals["skillEffectCount"]);
            owner.AddAllStartSkillEffectHandler(2, SkillEffectHandler);
        }


        public override void Clear()
        {
            attackEffectCount = 0;
            owner.RemoveAllStartSkillEffectHandler(2, SkillEffectHandler);
            base.Clear();
        }

        void SkillEffectHandler(EngineHero source, EngienSkill skill)
        {
            attackEffectCount++;
            // Using >= rather than == means a threshold of 0 or a negative value fires on every
            // event. With 2, every second start fires.
            if (attackEffectCount >=skillEffectCount)
            {
                attackEffectCount = 0;

                Dictionary<string, object> data = new Dictionary<string, object>();
                data["skill"] = skill;
                RequestTrigger(data);

            }

            // Once triggerNum is zero or below, the handler removes itself, so later skill starts
            // are no longer counted.
            if (skillTalet.triggerNum <= 0)
            {
				owner.RemoveAllStartSkillEffectHandler(2, SkillEffectHandler);
            }
            
        }

    }
}

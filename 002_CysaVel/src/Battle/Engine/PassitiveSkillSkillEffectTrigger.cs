/*
 * Counts skill-start events for ActiveSkill-kind skills and requests a trigger carrying the skill
 * each time the count reaches skillEffectCount. The counter is reset in Ready, in Clear and after
 * each firing.
 */
using System.Collections.Generic;
namespace Battle.Engine
{
    /// <summary>
    /// 当一个英雄技能开始生效一定次数后触发
    /// </summary>
    public class PassitiveSkillSkillEffectTrigger : PassitiveTrigger
    {
        public int skillEffectCount;
        public int attackReleaseCount;

        public override void Ready(OnTrigger trigger)
        {
            base.Ready(trigger);
            attackReleaseCount = 0;
            skillEffectCount = int.Parse(vals["skillEffectCount"]);
            owner.AddAllStartSkillEffectHandler(2, SkillEffectHandler);
        }


        public override void Clear()
        {
            attackReleaseCount = 0;
            owner.RemoveAllStartSkillEffectHandler(2, SkillEffectHandler);
            base.Clear();
        }

        void SkillEffectHandler(EngineHero source, EngienSkill skill)
        {

            // Other kinds return before counting and before the triggerNum check, so they can
            // neither fire nor detach the handler.
            if (skill.modelData.kind != (int)CysaVel.SkillKindEnum.ActiveSkill)
            {
                return;
            }

            attackReleaseCount++;

            // With skillEffectCount 1 or less, every ActiveSkill start fires.
            if (attackReleaseCount >=skillEffectCount)
            {
                attackReleaseCount = 0;


                Dictionary<string, object> data = new Dictionary<string, object>();
                data["skill"] = skill;
                RequestTrigger(data);

            }
            if (skillTalet.triggerNum <= 0)
            {
                owner.RemoveAllStartSkillEffectHandler(2, SkillEffectHandler);
            }
            
        }

    }
}

/*
 * Counts skill-start events for Attack-kind skills and requests a trigger carrying the skill each
 * time the count reaches skillEffectCount, then restarts from zero.
 */
using System.Collections.Generic;
namespace Battle.Engine
{
    /// <summary>
    /// 当一个英雄普攻开始生效一定次数后触发
    /// </summary>
    public class PassitiveNormalSkillEffectTrigger : PassitiveTrigger
    {
        public int skillEffectCount;
        public int attackEffectCount;

        public override void Ready(OnTrigger trigger)
        {
            base.Ready(trigger);
            attackEffectCount = 0;
            // Without a "skillEffectCount" value, Ready returns before subscribing, so the trigger
            // never fires from skill starts. Clear still calls the remove method.
            if (!vals.ContainsKey("skillEffectCount"))
            {
                return;
            }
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
            // Other kinds return before the triggerNum check, so only Attack starts can detach the
            // handler. With a threshold of 3, every third Attack start fires.
            if (skill.modelData.kind != (int)CysaVel.SkillKindEnum.Attack)
            {
                return;
            }
            attackEffectCount++;
            if (attackEffectCount >=skillEffectCount)
            {
                attackEffectCount = 0;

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

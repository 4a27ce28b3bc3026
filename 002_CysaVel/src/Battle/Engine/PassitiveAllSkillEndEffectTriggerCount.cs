/*
 * Counts skill-end events of any kind on the owner and requests a trigger, with the finished skill
 * under "effectskill", every skillEffectCount events. The counter restarts at zero in Ready, after
 * each firing and in Clear.
 */
using System.Collections.Generic;
namespace Battle.Engine
{
    /// <summary>
    /// 当一个英雄触发一个技能结束监听 一定次数后触发效果。忽略技能种类
    /// </summary>
    public class PassitiveAllSkillEndEffectTriggerCount : PassitiveTrigger
    {
        public int skillEffectCount;
        public int attackEffectCount;

        public override void Ready(OnTrigger trigger)
        {
            base.Ready(trigger);
            attackEffectCount = 0;
            // int.Parse throws FormatException on a non-numeric value, so the talent must supply a
            // valid whole number here.
            skillEffectCount = int.Parse(vals["skillEffectCount"]);
            owner.AddAllEndSkillEffectHandler(2, SkillEffectHandler);
        }


        public override void Clear()
        {
            attackEffectCount = 0;
            owner.RemoveAllEndSkillEffectHandler(2, SkillEffectHandler);
            base.Clear();
        }

        void SkillEffectHandler(EngineHero source, EngienSkill skill)
        {
            attackEffectCount++;
            if (attackEffectCount >= skillEffectCount)
            {
                attackEffectCount = 0;

                Dictionary<string, object> data = new Dictionary<string, object>();
                data["effectskill"] = skill;
                RequestTrigger(data);

            }
            // This is checked after every event, so the handler unsubscribes itself as soon as
            // triggerNum reaches zero or below.
            if (skillTalet.triggerNum <= 0) {
                owner.RemoveAllEndSkillEffectHandler(2, SkillEffectHandler);
            }
            
        }
    }
}

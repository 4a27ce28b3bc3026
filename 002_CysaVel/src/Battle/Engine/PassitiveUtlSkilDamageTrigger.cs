/*
 * Counts damage exports from UTL_ATTACK attacks whose skill is SP kind, and requests a trigger on
 * every skillReleaseCount-th one, passing the once data and export value. Ready reads the
 * threshold from vals and registers the handler. Clear, or triggerNum running out, unregisters it.
 */
using System.Collections.Generic;

namespace Battle.Engine
{
    /// <summary>
    /// 场景技能释放次数触发
    /// </summary>
    public class PassitiveUtlSkilDamageTrigger : PassitiveTrigger
    {
        public int skillReleaseCount;
        public int attackReleaseCount;
        public override void Ready(BaseTrigger.OnTrigger trigger)
        {
            base.Ready(trigger);
            attackReleaseCount = 0;
            // int.Parse throws on a value that is not an integer. A threshold of 3 fires on the
            // 3rd, 6th, 9th matching export, and 0 or less fires on every one.
            skillReleaseCount = int.Parse(vals["skillReleaseCount"]);
            owner.AddAllSkillDamageHandler((int)AttackType.UTL_ATTACK, new SkillReleaseDamageHandler(SkillDamageHandler));
        }
        public override void Clear()
        {
            attackReleaseCount = 0;
            owner.RemoveAllSkillDamageHandler((int)AttackType.UTL_ATTACK, new SkillReleaseDamageHandler(SkillDamageHandler));
            base.Clear();
        }
        public void SkillDamageHandler(ref EngineExportOnceData onceData, ref ExportValue ev)
        {
            // Exports without a skill are ignored and not counted.
            if (onceData.skill == null)
            {
                return;
            }
            if (onceData.skill.modelData.kind != (int)SkillKind.SP)
            {
                return;
            }
            attackReleaseCount++;
            if (attackReleaseCount >= skillReleaseCount)
            {
                // The counter restarts after each request, so thresholds repeat rather than fire
                // once.
                attackReleaseCount = 0;
                Dictionary<string, object> info = new Dictionary<string, object>();
                info["ap"] = onceData;                
                info["ev"] = ev;                
                RequestTrigger(info);
            }
            //到达最大次数卸载
            if (skillTalet.triggerNum <= 0)
            {
                // Runs after every counted export, so once skillTalet.triggerNum is zero or less
                // no further exports are counted.
                owner.RemoveAllSkillDamageHandler((int)AttackType.UTL_ATTACK, new SkillReleaseDamageHandler(SkillDamageHandler));
            }
        }
    }
}

/*
 * Counts damage events from skills of the Attack kind and requests a trigger, carrying the damage
 * data, every skillReleaseCount of them. The counter resets in Ready, in Clear and after each
 * firing.
 */
using System.Collections.Generic;
namespace Battle.Engine
{
    public class PassitiveNormalSkillDamageTrigger : PassitiveTrigger
    {
        public int skillReleaseCount;
        public int attackReleaseCount;

        public override void Ready(OnTrigger trigger)
        {
            base.Ready(trigger);
            attackReleaseCount = 0;
            skillReleaseCount = int.Parse(vals["skillReleaseCount"]);
            owner.AddAllSkillDamageHandler(2, SkillDamageHandler);
        }

      
        public override void Clear()
        {
            attackReleaseCount = 0;
            owner.RemoveAllSkillDamageHandler(2, SkillDamageHandler);
            base.Clear();
        }


		public void SkillDamageHandler(ref EngineExportOnceData onceData,ref ExportValue ev)
        {
            // Damage without a skill, and skills of any other kind, return before the count and
            // before the triggerNum check. So only counted events can detach the handler.
            if (onceData.skill == null) {
                return;
            }
            
			if (onceData.skill.modelData.kind != (int)CysaVel.SkillKindEnum.Attack)
			{
				return;
			}
			attackReleaseCount++;
            if (attackReleaseCount >= skillReleaseCount)
			{
				attackReleaseCount = 0;

				Dictionary<string, object> data = new Dictionary<string, object>();
                data["onceData"] = onceData;
				data["ev"] = ev;
                RequestTrigger(data);
			}

            if (skillTalet.triggerNum <= 0) 
            {
				owner.RemoveAllSkillDamageHandler(2, SkillDamageHandler);
            }
           
        }
    }
}

/*
 * Counts every skill damage event the owner reports and requests a trigger on each Nth one,
 * passing the damage data along under "onceData" and "ev". Ready registers the handler and Clear
 * removes it with the same arguments. The handler also detaches itself once the talent's
 * triggerNum is zero or below.
 */
using System.Collections.Generic;
namespace Battle.Engine
{
    public class PassitiveAllSkillDamageTrigger : PassitiveTrigger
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
            attackReleaseCount++;
			// With skillReleaseCount 3, events one and two only count, and the third fires and
			// resets the counter to 0. A threshold of 1 or less fires on every event.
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

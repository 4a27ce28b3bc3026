/*
 * Requests a trigger, carrying the damage data, each time the skill whose id is given by
 * "registerSkillID" deals the last damage of a multi-part cast. There is no count threshold.
 */
using System.Collections.Generic;
namespace Battle.Engine
{
    /// <summary>
    /// 当指定英雄Id攻击时 最后一次多段伤害释放时后触发
    /// </summary>
    public class PassitiveHeroSkillLastReleaseDamageExportTrigger : PassitiveTrigger
    {
  
        public override void Ready(OnTrigger trigger)
        {
            base.Ready(trigger);
            // The id is parsed again in Clear and in the handler, so removal uses the same id as
            // registration as long as vals is unchanged.
            owner.AddSkillDamageHandler(int.Parse(vals["registerSkillID"]), 2, SkillDamageHandler);
        }

        public override void Clear()
        {
            owner.RemoveSkillDamageHandler(int.Parse(vals["registerSkillID"]), 2, SkillDamageHandler);
            base.Clear();
        }

   
		public void SkillDamageHandler(ref EngineExportOnceData onceData, ref ExportValue ev)
        {
            if (!onceData.onceCast.IsLastDamageCast) {
                return;
            }

            Dictionary<string, object> data = new Dictionary<string, object>();
            data["onceData"] = onceData;
            data["ev"] = ev;
            RequestTrigger(data);
            if (skillTalet.triggerNum <= 0)
            {
                owner.RemoveSkillDamageHandler(int.Parse(vals["registerSkillID"]), 2, SkillDamageHandler);

            }
        }
    }
}

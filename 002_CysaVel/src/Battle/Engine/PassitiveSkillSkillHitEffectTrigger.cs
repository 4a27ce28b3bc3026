/*
 * Counts skill effect damage packages from ActiveSkill-kind skills and requests a trigger with the
 * skill every skillEffectCount of them. It detaches from the owner's effect damage handlers once
 * triggerNum is zero or below.
 */
using Battle.Engine;
using System.Collections.Generic;
namespace Battle.Engine
{
    public class PassitiveSkillSkillHitEffectTrigger : PassitiveTrigger
	{

		public int skillEffectCount;
        public int attackReleaseCount;

		public override void Ready(OnTrigger trigger)
		{
            base.Ready(trigger);
			attackReleaseCount = 0;
			skillEffectCount = int.Parse(vals["skillEffectCount"]);
			owner.AddAllSkillEffectDamageHandler(2, SkillEffectHandler);
		}

		public override void Clear()
		{
			attackReleaseCount = 0;
			owner.RemoveAllSkillEffectDamageHandler(2, SkillEffectHandler);
			base.Clear();
		}

		void SkillEffectHandler(ref EngineExportOnceData package)
		{
			if (package.skill.modelData.kind != (int)CysaVel.SkillKindEnum.ActiveSkill)
			{
				return;
			}

			// Only ActiveSkill packages reach this count, and the counter restarts at 0 after each
			// firing.
			attackReleaseCount++;
			if (attackReleaseCount >= skillEffectCount)
			{
				attackReleaseCount = 0;

				Dictionary<string, object> data = new Dictionary<string, object>();
                data["skill"] = package.skill;
				RequestTrigger(data);

			}
			if (skillTalet.triggerNum <= 0)
			{
				owner.RemoveAllSkillEffectDamageHandler(2, SkillEffectHandler);
			}
			
		}

	}
}

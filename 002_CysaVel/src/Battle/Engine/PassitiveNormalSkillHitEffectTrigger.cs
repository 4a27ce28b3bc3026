/*
 * Counts skill effect damage packages from Attack-kind skills and requests a trigger with the
 * skill every skillEffectCount of them. The counter resets after each firing and in Ready and
 * Clear.
 */
using Battle.Engine;
using System.Collections.Generic;
namespace Battle.Engine
{
    public class PassitiveNormalSkillHitEffectTrigger : PassitiveTrigger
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
			// The kind test reads package.skill directly. A non-matching kind returns before the
			// triggerNum check, so it cannot detach the handler.
			if (package.skill.modelData.kind != (int)CysaVel.SkillKindEnum.Attack)
			{
				return;
			}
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

/*
 * Passive actions run when a talent's trigger fires. One scales down the mana change of the
 * talent's skill. Two others roll against the skill's CastRadio before casting it, either as an
 * extra cast or as a passive cast. Each OnActionStart returns true on every path.
 */
using System.Collections.Generic;
namespace Battle.Engine
{
    /// <summary>
    /// 降低技能消耗
    /// </summary>
    public class PassitiveMpDes : PassitiveAction
    {

        protected override bool OnActionStart(BaseTrigger trigger)
        {
            Dictionary<string, object> data = (trigger as PassitiveTrigger).triggerData;
            EngienSkill releaseSkill = skillTalet.ownerSkill;
            if (releaseSkill.mp_changed < 0)
            {
                // Only a negative mp_changed is scaled, by 1 minus mp_des_radio clamped at 0. With
                // -100 and 0.3 it becomes -70, and a ratio of 1 or more makes it 0.
                releaseSkill.mp_changed *= UnityEngine.Mathf.Max(0, 1-float.Parse(vals["mp_des_radio"]));
            }
            return true;
        }

    }


    public class PassitiveReleaseCast : PassitiveAction
    {

        protected override bool OnActionStart(BaseTrigger trigger)
        {
			if (!skillTalet.ownerSkill.IsReady)
			{
				return true;
			}

			// The cast goes ahead only when the random value is below CastRadio. With CastRadio
			// 0.25, a roll of 0.1 casts and a roll of 0.4 does not.
			if (owner.randomUtil.value >= skillTalet.ownerSkill.CastRadio)
			{
				return true;
			}
			skillTalet.ownerSkill.ExtraCast(skillTalet);
	
            return true;
        }

    }

	public class PassitiveSkillCast : PassitiveAction
	{

		protected override bool OnActionStart(BaseTrigger trigger)
		{
			if (!skillTalet.ownerSkill.IsReady)
			{
				return true;
			}

			if (owner.randomUtil.value >= skillTalet.ownerSkill.CastRadio)
			{
				return true;
			}

            // This variant also requires the owner to be able to skill-attack. Otherwise it ends
            // without casting.
            if (owner.heroAttribtueManager.CanSkillAttack)
            {
                this.owner.PassitiveCastSkill(skillTalet.ownerSkill);
            }
            else
            {
                return true;
            }
            return true;
		}

	}
}

/*
 * Applies this action's extra parameters to the model data of one cast of another skill, chosen by
 * targetSkill and targetSkillrelease. It calls DesDictParam with the same parameters in Clear.
 * Missing keys or failed lookups leave everything unchanged.
 */
namespace Battle.Engine
{
    public class PassitiveAddReleaseParams:PassitiveAction
    {
        protected override bool OnActionStart(BaseTrigger trigger)
        {
            if (!vals.ContainsKey("targetSkill"))
            {
                return true;
            }
            if (!vals.ContainsKey("targetSkillrelease"))
            {
                return true;
            }
            
            EngienSkill targetSkill;
            owner.heroSkillManager.skills.TryGetValue(int.Parse(vals["targetSkill"]), out targetSkill);
            if (targetSkill == null)
            {
                return true;
            }
            SkillCast targetSR = targetSkill.GetSkillCastByID(int.Parse(vals["targetSkillrelease"]));
            if(targetSR == null)
            {
                return true;
            }
            RefrectionUtil.AddDictParam(targetSR.modelData, addParams);
            added = true;
            return true;
        }
        internal override void Clear()
        {
            if (!added)
            {
                return;
            }
            EngienSkill targetSkill = owner.heroSkillManager.skills[int.Parse(vals["targetSkill"])];
            SkillCast targetSR = targetSkill.GetSkillCastByID(int.Parse(vals["targetSkillrelease"]));
            // Clear skips the revert if the cast can no longer be found.
            if(targetSR == null)
            {
                return;
            }
            RefrectionUtil.DesDictParam(targetSR.modelData, addParams);
        }
    }
}

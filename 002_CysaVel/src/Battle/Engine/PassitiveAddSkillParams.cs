/*
 * Applies this action's extra parameters to the model data of another skill chosen by targetSkill.
 * If the start succeeded, Clear passes the same parameters to DesDictParam on that model.
 */
namespace Battle.Engine
{
    public class PassitiveAddSkillParams:PassitiveAction
    {
        protected override bool OnActionStart(BaseTrigger trigger)
        {
            if (!vals.ContainsKey("targetSkill"))
            {
                return true;
            }
            
            EngienSkill targetSkill;
            owner.heroSkillManager.skills.TryGetValue(int.Parse(vals["targetSkill"]), out targetSkill);
            if (targetSkill == null)
            {
                return true;
            }
            RefrectionUtil.AddDictParam(targetSkill.modelData, addParams);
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
            RefrectionUtil.DesDictParam(targetSkill.modelData, addParams);
        }
    }
}

/*
 * Gives another skill of the owner an additional cast built from the release table. Once added is
 * set, Clear deletes the cast with that release ID from the skill and then runs the base Clear.
 */
namespace Battle.Engine
{
    public class PassitiveAddRelease:PassitiveAction
    {
        protected override bool OnActionStart(BaseTrigger trigger)
        {
            if(!vals.ContainsKey("targetSkill"))
            {
                return true;
            }
            if(!vals.ContainsKey("dict_skillRelease"))
            {
                return true;
            }
            EngienSkill targetSkill;
            owner.heroSkillManager.skills.TryGetValue(int.Parse(vals["targetSkill"]), out targetSkill);
            if (targetSkill==null)
            {
                return true;
            }
            // The new cast is initialised with -1 and false, and its owner is set to the target
            // skill before it is added.
            SkillCast srNew = new SkillCast();
            srNew.InitData(int.Parse(vals["dict_skillRelease"]), targetSkill, -1,false);
            srNew.owner = targetSkill;
            targetSkill.AddSkillCast(srNew);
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
            targetSkill.DeleteSkillCast(int.Parse(vals["dict_skillRelease"]));
            base.Clear();
        }
    }
}

/*
 * Applies this action's extra parameters to the model data of one buff inside a cast of another
 * skill. In Clear it calls DesDictParam with the same parameters on that model. The skill, cast
 * and buff are found through targetSkill, targetSkillrelease and targetSkillReleaseBuff. Any
 * missing key or failed lookup makes it return true with no change, leaving added false.
 */
namespace Battle.Engine
{
    public class PassitiveAddBuffParams : PassitiveAction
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
            if (!vals.ContainsKey("targetSkillReleaseBuff"))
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
            if (targetSR == null)
            {
                return true;
            }
            EngineBuff targetBuff = targetSR.GetBuffById(int.Parse(vals["targetSkillReleaseBuff"]));
            if(targetBuff == null)
            {
                return true;
            }
            RefrectionUtil.AddDictParam(targetBuff.modelData, addParams);
            added = true;
            return true;
        }
        internal override void Clear()
        {
            if (!added)
            {
                return;
            }
            // added is set only after all three lookups succeeded at start, and Clear repeats the
            // same lookups.
            EngienSkill targetSkill = owner.heroSkillManager.skills[int.Parse(vals["targetSkill"])];
            SkillCast targetSR = targetSkill.GetSkillCastByID(int.Parse(vals["targetSkillrelease"]));
            EngineBuff targetBuff = targetSR.GetBuffById(int.Parse(vals["targetSkillReleaseBuff"]));
            RefrectionUtil.DesDictParam(targetBuff.modelData, addParams);
        }
    }
}

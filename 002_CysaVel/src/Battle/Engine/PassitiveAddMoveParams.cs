/*
 * Applies this action's extra parameters to the model data of one movement of another skill, and
 * passes the same parameters to DesDictParam in Clear. Missing keys or lookups leave it unchanged
 * with added false.
 */
namespace Battle.Engine
{
    public class PassitiveAddMoveParams : PassitiveAction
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
            // targetSkillrelease must be present, but the move is looked up on the skill itself by
            // targetSkillmove.
            if (!vals.ContainsKey("targetSkillmove"))
            {
                return true;
            }
            EngienSkill targetSkill;

            owner.heroSkillManager.skills.TryGetValue(int.Parse(vals["targetSkill"]), out targetSkill);
            if (targetSkill == null)
            {
                return true;
            }
            MoveCast targetMove = targetSkill.GetSkillMoveByID(int.Parse(vals["targetSkillmove"]));
            if (targetMove == null)
            {
                return true;
            }
            RefrectionUtil.AddDictParam(targetMove.modelData, addParams);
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
            MoveCast targetMove = targetSkill.GetSkillMoveByID(int.Parse(vals["targetSkillmove"]));
            RefrectionUtil.DesDictParam(targetMove.modelData, addParams);
        }
    }
}

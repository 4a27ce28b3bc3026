/*
 * Passes when SkillManager reports that the given hero's skill "skillId" can level up.
 */
namespace CysaVel
{
    public class GuideExeHeroSkillLevelUpCondition : GuideExeCondition
    {
        public GuideExeHeroSkillLevelUpCondition()
        { }

        public override bool CheckCondition()
        {
            int heroId = int.Parse(vals["heroId"]);
            int skillId = int.Parse(vals["skillId"]);
            return SkillManager.Instance.IsCanSkillLevelUp(heroId, skillId);
        }
    }
}

/*
 * Passes when HeroManager reports that the hero "heroId" can level up.
 */
namespace CysaVel
{
	public class GuideExeHeroLevelUpCondition : GuideExeCondition
	{
		public GuideExeHeroLevelUpCondition()
		{ }

        public override bool CheckCondition()
        {
            int heroId = int.Parse(vals["heroId"]);
            return HeroManager.Instance.IsHeroCanLevelUp(heroId);
        }
	}
}

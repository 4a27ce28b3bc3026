/*
 * Passes when HeroManager reports that the hero "heroId" can star up.
 */
namespace CysaVel
{
	public class GuideExeHeroStarUpCondition : GuideExeCondition
	{
		public GuideExeHeroStarUpCondition()
		{ }

        public override bool CheckCondition()
        {
            int heroId = int.Parse(vals["heroId"]);
            return HeroManager.Instance.IsHeroCanStarUp(heroId);
        }
	}
}

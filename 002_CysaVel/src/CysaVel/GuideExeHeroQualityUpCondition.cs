/*
 * Passes when HeroManager reports that the hero "heroId" can go up in quality.
 */
namespace CysaVel
{
	public class GuideExeHeroQualityUpCondition : GuideExeCondition
	{
		public GuideExeHeroQualityUpCondition()
		{ }

        public override bool CheckCondition()
        {
            int heroId = int.Parse(vals["heroId"]);
            return HeroManager.Instance.IsHeroCanQualityUp(heroId);
        }
	}
}

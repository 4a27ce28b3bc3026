/*
 * Compares ownership of "heroId" with "isOwn". Any value above 0 requires the hero to be owned,
 * and 0 or less requires it not to be.
 */
namespace CysaVel
{
	public class GuideExeIsOwnHeroCondition : GuideExeCondition
	{
		public GuideExeIsOwnHeroCondition()
		{}
		public override bool CheckCondition ()
		{
			int hero_id = int.Parse(vals["heroId"]);
			bool isOwn_int = int.Parse(vals["isOwn"])>0;
			bool owns = HeroManager.Instance.IsOwnHero(hero_id);
			return owns == isOwn_int;
		}
	}
}

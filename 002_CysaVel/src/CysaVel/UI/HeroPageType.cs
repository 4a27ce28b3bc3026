/*
 * Starts at 1, so 0 has no name; HelpFight ends the list at 10.
 */
namespace CysaVel.UI
{
	public enum HeroPageType
	{
		Battle = 1,
		ZhenRong,
		ChangeLeader,
		ArenaFirst,
		Arena,
		BreakThrough,
		MMOLeader,
		DragonTreasure,
		Kuafu,
		HelpFight
	}
}

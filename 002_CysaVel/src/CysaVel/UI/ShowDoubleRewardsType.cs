/*
 * Activities that can show double rewards, None 0 to FieldBoss 9.
 */
namespace CysaVel.UI
{
	public enum ShowDoubleRewardsType
	{
		None,
		OrdinaryCopy,
		EliteCopy,
		CountryMission,
		Convey,
		DestroyEnemyHome,
		PvpDailyRank,
		BreakThroughDailyRank,
		MakeGold,
		FieldBoss
	}
}

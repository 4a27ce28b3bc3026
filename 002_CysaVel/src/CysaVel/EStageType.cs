/*
 * Stages are numbered by position from eNone at 0 to eStageNewGuideBattle at 18. Inserting a
 * member mid-list renumbers every later one, including StageKuafuTiantiBattle at 17.
 */
namespace CysaVel
{
	public enum EStageType
	{
		eNone,
		eStageLogin,
		eStageChoseRole,
		eStageFubenBattle,
		eStageMMoBattle,
		eStageCountryBattle,
		eStageRexueBattle,
		eStageArenaBattle,
		eStageWorldBossBattle,
		eStageTeamFuben,
		eStageBreakThrough,
		eStageHeroBiography,
		eStageArenaCalculateBattle,
		eStageChampionsBattle,
		eStageUnionFuben,
		eStageDragonTreasure,
		eStageQieCuo,
		StageKuafuTiantiBattle,
        eStageNewGuideBattle
	}
}

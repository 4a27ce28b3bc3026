/*
 * Flag kinds are numbered 1 to 8, so a default zero matches none.
 */
namespace CysaVel
{
	public enum EMapFlagType
	{
		eLocalPlayer = 1,
		eArmyPlayer,
		eEnemyMonster,
		eNpc,
		eEnemyPlayer,
		eTeleporter,
		eTeamPlayer,
		eGuoWang
	}
}

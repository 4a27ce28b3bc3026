/*
 * States after leaving battle: none, moving to source, moving to patrol, or idle.
 */
namespace Battle.Engine
{
	public enum LeaveBattleState
	{
		NONE,
		MOVE_TO_SOURCE,
		MOVE_TO_PATROL,
		UNBATTLE_IDLE
	}
}

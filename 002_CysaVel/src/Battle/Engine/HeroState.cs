/*
 * Hero states valued by position, from NONE at 0 to MOVE_TO_TASK_POS at 9.
 */
namespace Battle.Engine
{
	public enum HeroState
	{
NONE,
IDLE,
ATTACKING,
OUTOFCONTROLLER,
DEAD,
// manual
MOVE_TO_TARGET_HERO,
MANUAL_RUN,
FOLLOW,
MOVE_TO_TARGET_POS,
MOVE_TO_TASK_POS
	}
}

/*
 * Hero special states; COUNT equals 9, the number of states from NONE_CONTROLLER_NORMAL to
 * BEFORE_DOWN.
 */
namespace Battle.Engine
{
    public enum SpeState
    {
        NONE = -1,
        NONE_CONTROLLER_NORMAL, NORMAL, HIT_FLY, SKILL_MOVE,
		FLOAT, FLOAT_BIG, HIT_DOWN, AFTER_DOWN, BEFORE_DOWN, COUNT
    }
}

/*
 * Kinds of move logic; NONE is 0, the default.
 */
namespace Battle.Engine
{
	public enum MoveLogicType
	{
NONE,
LAQU,
CHONGCHI_FRONT,
CHONGCHI_BACK
	}
}

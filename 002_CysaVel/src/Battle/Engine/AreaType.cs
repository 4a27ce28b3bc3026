/*
 * Area shapes; NONE is -1, CIRCLE is 0 and SQUARE is 1.
 */
namespace Battle.Engine
{
	public enum AreaType
	{
NONE = -1,
CIRCLE,
SQUARE
	}
}

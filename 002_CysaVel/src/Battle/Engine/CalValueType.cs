/*
 * How a value is applied, absolute (0) or percent (1); NONE is -1.
 */
namespace Battle.Engine
{
	public enum CalValueType
	{
	NONE = -1,
	ABSOLUTELY = 0,
	PERCENT = 1,
	}
}

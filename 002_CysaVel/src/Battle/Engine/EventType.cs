/*
 * Repeat modes: none, once, a counted loop or an endless loop.
 */
namespace Battle.Engine
{
	public enum EventType
	{
None,
Once,
Count_Loop,
Infinity_loop
	}
}

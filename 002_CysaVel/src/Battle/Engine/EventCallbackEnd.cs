/*
 * Same shape as EventCallback but a distinct delegate type, so neither converts to the other
 * without wrapping.
 */
namespace Battle.Engine
{
	public delegate void EventCallbackEnd();
}

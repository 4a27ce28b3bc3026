/*
 * Event lifecycle stages CREATE, DOING, PAUSE and DEATH, valued 0 to 3.
 */
namespace Battle.Engine
{
	public enum EventLifeCircle
	{
CREATE,
DOING,
PAUSE,
DEATH
	}
}

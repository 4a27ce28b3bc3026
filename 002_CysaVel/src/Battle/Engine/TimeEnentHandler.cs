namespace Battle.Engine
{
	/// <summary>
	/// One timed event of a TimeEventManager: the callback runs once its remaining time has run
	/// out, and the handler then stays DEATH, so a caller still holding it can tell it is over.
	/// </summary>
	public class TimeEnentHandler
	{
		public EventCallback callback;
		public double duration;
		public double remainTime;
		public bool loop;
		internal EventLifeCircle state;
	}
}

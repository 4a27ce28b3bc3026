using System.Collections.Generic;
using System.Linq;

namespace Battle.Engine
{
	/// <summary>
	/// Runs callbacks after a delay in engine time. New events wait in cacheList and join on the
	/// next OrderUpdate, so an event of delay 0 fires on the next update, never inside the call
	/// that made it. Paused events keep their remaining time; deleted ones never fire.
	/// </summary>
	public class TimeEventManager
	{
		private bool paused = true;
		private List<TimeEnentHandler> eventList = new List<TimeEnentHandler>();
		private List<TimeEnentHandler> cacheList = new List<TimeEnentHandler>();
		private List<TimeEnentHandler> dueList = new List<TimeEnentHandler>();

		public void Start()
		{
			Clear();
			paused = false;
		}

		/// <summary>
		/// Starts without dropping the events made while stopped.
		/// </summary>
		public void StartDoNotClearEventList()
		{
			paused = false;
		}

		public void Stop()
		{
			Clear();
			paused = true;
		}

		void Clear()
		{
			foreach (TimeEnentHandler teh in eventList) teh.state = EventLifeCircle.DEATH;
			foreach (TimeEnentHandler teh in cacheList) teh.state = EventLifeCircle.DEATH;
			eventList.Clear();
			cacheList.Clear();
			dueList.Clear();
		}

		public TimeEnentHandler CreateEvent(EventCallback callback, double time, bool loop = false)
		{
			TimeEnentHandler teh = new TimeEnentHandler();
			teh.callback = callback;
			teh.duration = time;
			teh.remainTime = time;
			teh.loop = loop;
			teh.state = EventLifeCircle.CREATE;
			cacheList.Add(teh);
			return teh;
		}

		/// <summary>
		/// Counts every running event down by deltaTime and fires those that ran out, the earliest
		/// first; a callback may create or delete events meanwhile.
		/// </summary>
		public void OrderUpdate(double deltaTime)
		{
			if (paused)
				return;
			for (int i = 0; i < cacheList.Count; i++)
			{
				if (cacheList[i].state == EventLifeCircle.CREATE)
					cacheList[i].state = EventLifeCircle.DOING;
				if (cacheList[i].state != EventLifeCircle.DEATH)
					eventList.Add(cacheList[i]);
			}
			cacheList.Clear();
			eventList.RemoveAll(teh => teh.state == EventLifeCircle.DEATH);

			dueList.Clear();
			foreach (TimeEnentHandler teh in eventList)
			{
				if (teh.state != EventLifeCircle.DOING)
					continue;
				teh.remainTime -= deltaTime;
				if (teh.remainTime <= 0)
					dueList.Add(teh);
			}
			// OrderBy is stable: events due at the same time fire in the order they were made.
			List<TimeEnentHandler> due = dueList.OrderBy(teh => teh.remainTime).ToList();
			foreach (TimeEnentHandler teh in due)
			{
				// An earlier callback of this update may have deleted or paused it.
				if (teh.state != EventLifeCircle.DOING)
					continue;
				if (teh.loop)
					teh.remainTime += teh.duration;
				else
					teh.state = EventLifeCircle.DEATH;
				teh.callback();
			}
		}

		/// <summary>
		/// The event never fires after this; null is allowed.
		/// </summary>
		public void Delete(TimeEnentHandler teh)
		{
			if (teh != null)
				teh.state = EventLifeCircle.DEATH;
		}

		public void Pause(TimeEnentHandler teh)
		{
			if (teh != null && teh.state != EventLifeCircle.DEATH)
				teh.state = EventLifeCircle.PAUSE;
		}

		/// <summary>
		/// Only a paused event resumes, with the time it had left.
		/// </summary>
		public void Continue(TimeEnentHandler teh)
		{
			if (teh != null && teh.state == EventLifeCircle.PAUSE)
				teh.state = EventLifeCircle.DOING;
		}

		public double GetEventRemainTime(TimeEnentHandler teh)
		{
			if (teh == null || teh.state == EventLifeCircle.DEATH)
				return 0;
			return teh.remainTime;
		}

		public void AddEventRemainTime(TimeEnentHandler teh, double time)
		{
			if (teh != null && teh.state != EventLifeCircle.DEATH)
				teh.remainTime += time;
		}

		/// <summary>
		/// Scales the time left: a factor of 0.5 makes the rest take half as long.
		/// </summary>
		public void ChangeEventRemainFactor(TimeEnentHandler teh, double factor)
		{
			if (teh != null && teh.state != EventLifeCircle.DEATH)
				teh.remainTime *= factor;
		}
	}
}

/*
 * Waits a configured number of seconds as a guide step. It finishes straight away when the delay
 * is zero or less; otherwise it adds up frame time until the delay is passed.
 */
using UnityEngine;
using CysaVel.UI;
using CysaVel;

namespace Battle.Engine
{
	public class TimeDelayGuideAction : EngineExeAction
	{
		protected float totalTimer;
		public float timer;
		protected override bool OnActionStart (BaseTrigger trigger)
		{
			timer = 0;
			totalTimer = 0;
			// TryParse leaves totalTimer at 0 when the text cannot be parsed, so a bad value ends
			// the action at once.
			float.TryParse(vals["delayTime"], out totalTimer);
			if(totalTimer > 0)
			return false;
			return true;
		}
		
		protected override bool OnOrderUpdate ()
		{
			timer += Time.deltaTime;
			// The comparison is strict. With delayTime "1.5" and 0.5 s frames, the timer reaches
			// 1.5 on the third update, which is not past the limit, and the action ends on the
			// fourth.
			return timer > totalTimer;
		}
	}
}

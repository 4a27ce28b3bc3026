/*
 * Hides the guide display through GuideManager and returns true at once, without waiting for
 * input.
 */
using CysaVel;
using CysaVel.UI;
using UnityEngine;

namespace Battle.Engine
{
	public class GuideCloseGuideUIAction : EngineExeAction
	{
		public GuideCloseGuideUIAction()
		{
		}

		protected override bool OnActionStart(BaseTrigger trigger)
		{
			GuideManager.Instance.HideGuide();

			return true;
		}
	}
}

/*
 * Sets the guide mask from isopen, inverted: 0 calls Mask(true) and any non-zero value calls
 * Mask(false). It then returns true.
 */
using CysaVel;
using UnityEngine;

namespace Battle.Engine
{
	public class GuideObstructAction : EngineExeAction
	{
		public GuideObstructAction()
		{
		}

		protected override bool OnActionStart(BaseTrigger trigger)
		{
			bool open = int.Parse(vals["isopen"]) == 0 ? false : true;
			open = !open;
			GuideManager.Instance.Mask(open);

			return true;
		}
	}
}

/*
 * Opens the announcement notice through AnnouncePage with argument 1 and returns true immediately.
 */
using CysaVel.UI;
using UnityEngine;

namespace Battle.Engine
{
	public class GuideOpenNoticeAction : EngineExeAction
	{
		public GuideOpenNoticeAction()
		{
		}

		protected override bool OnActionStart(BaseTrigger trigger)
		{
			AnnouncePage.OpenNotice(1);
			
			return true;
		}
	}
}

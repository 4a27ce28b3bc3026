/*
 * Opens the page named by pageName with the pageOption string and returns true. Both keys must
 * exist in vals.
 */
using CysaVel.UI;
using UnityEngine;

namespace Battle.Engine
{
	public class GuideOpenPageAction : EngineExeAction
	{
		public GuideOpenPageAction()
		{
		}

		protected override bool OnActionStart(BaseTrigger trigger)
		{
			string pageName = vals["pageName"];
			string pageOption = vals["pageOption"];

			UIPageManager.Instance.OpenPage(pageName, pageOption);

			return true;
		}

	}
}

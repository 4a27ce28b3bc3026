/*
 * Opens the guide next-step page through BoxManager with true and returns true at once.
 */
using UnityEngine;

using CysaVel;
using CysaVel.UI;

public class GuideNextStepPageAction : Battle.Engine.EngineExeAction
{
	public GuideNextStepPageAction()
	{
	}

	protected override bool OnActionStart(Battle.Engine.BaseTrigger trigger)
	{
		BoxManager.intance.CreatGudeNextPage(true);

		return true;
	}
}

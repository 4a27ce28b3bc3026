/*
 * Passes the configured "oppion" string to UIPageNeedOpenManager as guide page data and finishes
 * at once. A missing key only logs an error, and the call still goes ahead with an empty string.
 */
using UnityEngine;
using CysaVel;
using CysaVel.UI;

namespace Battle.Engine
{
	public class GuideSetUIDataAction : EngineExeAction {
		
		protected override bool OnActionStart(BaseTrigger trigger)
		{
			string obj = string.Empty;
			string pageName = string.Empty;

			if( vals.ContainsKey("oppion") )
			{
				obj = vals["oppion"];
			}
			else
			{
				LogFact.Inst().LogError("oppion  is error ");
			}
			if( vals.ContainsKey("pageName") )
			{
				pageName = vals["pageName"];
			}
			else
			{
				LogFact.Inst().LogError("pageName  is error ");
			}
		
			UIPageNeedOpenManager.Instance.SetGuidPageData(obj);

			return true;
				
			
		}
	}
}

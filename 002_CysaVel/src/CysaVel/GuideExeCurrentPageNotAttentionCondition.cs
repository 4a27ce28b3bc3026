/*
 * Passes only when the current page is the configured one and no attention pages are open over it.
 */
using System;
using CysaVel.UI;

namespace CysaVel
{
	public class GuideExeCurrentPageNotAttentionCondition : GuideExeCondition
	{
		/// <summary>
		/// Filled from vals on the first check that has a current page and reused afterwards.
		/// </summary>
		private string pageName = String.Empty;
		
		public GuideExeCurrentPageNotAttentionCondition ()
		{}

		public override bool CheckCondition ()
		{
			if (UIPageManager.Instance.CurPage == null)
				return false;
			
			if (string.IsNullOrEmpty (pageName))
					pageName = vals ["pageName"];
					
			if (UIPageManager.Instance.CurPage.name.Equals (pageName)) 
			{
				if (!UIAttentionPageManager.Instance.IsHaveAttentionPages ()) 
				{
					return true;
				}
				
				return false;
			}
				
			return false;
		}
	}
}

/*
 * Passes when the current page's name equals "pageName" exactly. When no page is current it fails,
 * and the name is not read at all.
 */
using CysaVel;
using CysaVel.UI;

namespace CysaVel
{
	public class GuideExeCurrentPageCondition : GuideExeCondition
	{
		public GuideExeCurrentPageCondition ()
		{}

		public override bool CheckCondition ()
		{
			// Checked first so that reading CurPage.name cannot hit a null page.
			if (UIPageManager.Instance.CurPage == null) 
		{
				return false;
			}
            
			if (UIPageManager.Instance.CurPage.name == vals["pageName"]) 
		{
				return true;
			}
			return false;
		}
	}
}

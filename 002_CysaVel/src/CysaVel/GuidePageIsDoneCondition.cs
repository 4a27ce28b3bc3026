/*
 * Passes when the page named "pageName" exists in UIPageManager and reports PageIsDone. A page
 * that is not found fails.
 */
using CysaVel.UI;

namespace CysaVel
{
	public class GuidePageIsDoneCondition : GuideExeCondition
	{
		public GuidePageIsDoneCondition ()
		{
			
		}
		
		public override bool CheckCondition ()
		{
			string pageName = vals["pageName"];
            UIPage page = UIPageManager.Instance.GetPage(pageName);
            if (page == null)
            {
                return false;
            }
            else
            {
				return page.PageIsDone;
			}
		}
		
	}
}

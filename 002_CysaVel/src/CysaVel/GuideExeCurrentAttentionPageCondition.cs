/*
 * Passes while the attention page named by "pageName" is reported open by UIAttentionPageManager.
 */
using CysaVel.UI;

namespace CysaVel
{
	public class GuideExeCurrentAttentionPageCondition : GuideExeCondition
	{
		public GuideExeCurrentAttentionPageCondition ()
		{}
		public override bool CheckCondition ()
		{
			if (UIAttentionPageManager.Instance.IsAttentionPageOpen (vals ["pageName"]))
            {
				return true;
			}
			return false;
		}
	}
}

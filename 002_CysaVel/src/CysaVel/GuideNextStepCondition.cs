/*
 * Passes when BoxManager's CreatGudeNextPage, called with false, returns false.
 */
using CysaVel.UI;

//是否有下一页新手引导
namespace CysaVel
{
    public class GuideNextStepCondition : GuideExeCondition
    {
        public GuideNextStepCondition()
        { }

        public override bool CheckCondition()
        {
            return !BoxManager.intance.CreatGudeNextPage(false);
        }
    }
}

/*
 * Base type for every guide condition. It links a condition to its owning step and table row, and
 * its default check always fails.
 */
using Battle.Engine;

namespace CysaVel
{
	public class GuideExeCondition :BaseTrigger
    {
        public DictGuideCondition.Model modelData = null;
        public GuideExeStep owner { get; protected set; }

        public void Init(GuideExeStep step ,DictGuideCondition.Model modelData)
        {
            owner = step;
            this.modelData = modelData;
            // Hands the row's condition_args to the BaseTrigger Init overload, which the
            // subclasses then read through vals.
            this.Init(modelData.condition_args);
        }

        /// <summary>
        /// Subclasses override this. The factory's fallback type keeps this false, so a step
        /// holding it never passes its checks.
        /// </summary>
        public virtual bool CheckCondition()
        {
            return false;
        }
    }
}

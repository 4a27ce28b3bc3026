/*
 * Opens the UII_TimeCondition view found under the root object after the base open, and logs an
 * error instead when no such component exists.
 */
namespace CysaVel
{
    using UnityEngine;

    public class TimeConditionCtrl : UIBaseCtrl
    {

        private UII_TimeCondition uiiComp;
        public TimeConditionCtrl(GameObject aRootGo)
            : base(aRootGo)
        {
        }

        public override void Open()
        {
            base.Open();
            uiiComp = rootGo.GetComponentInChildren<UII_TimeCondition>();
            if (uiiComp != null)
            {
                uiiComp.Open();
            }
            else
            {
                LogFact.Inst().LogError("uiiComp in script TimeConditionCtrl is null");
            }
        }
    }
}

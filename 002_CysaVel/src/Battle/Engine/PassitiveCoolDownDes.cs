/*
 * Changes the owning skill's cooldown through AddCoolDownTime by the parsed cool_down value when
 * triggered.
 */
using System.Collections.Generic;

namespace Battle.Engine
{
    public class PassitiveCoolDownDes:PassitiveAction
    {
        protected override bool OnActionStart(BaseTrigger trigger)
        {
            Dictionary<string, object> triggerData = (trigger as PassitiveTrigger).triggerData;
            skillTalet.ownerSkill.AddCoolDownTime(double.Parse(vals["cool_down"]));
            return true;
        }
    }
}

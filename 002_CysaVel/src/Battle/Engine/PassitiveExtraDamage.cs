/*
 * Scales the damage value in the trigger data by extra_radio as a plain factor: 1.5 turns 100 into
 * 150.
 */
using System.Collections.Generic;

namespace Battle.Engine
{
    public class PassitiveExtraDamage:PassitiveAction
    {
        protected override bool OnActionStart(BaseTrigger trigger)
        {
            Dictionary<string, object> triggerData = (trigger as PassitiveTrigger).triggerData;
            ExportValue ev = triggerData["ev"] as ExportValue;
            ev.value *= float.Parse(vals["extra_radio"]);
            return true;
        }
    }
}

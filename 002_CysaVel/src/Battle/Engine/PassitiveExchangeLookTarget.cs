/*
 * Switches the owner's ConditionTarget to the hero stored as AtkHero in the trigger data, unless
 * that hero is invalid.
 */
using System.Collections.Generic;

namespace Battle.Engine
{
    public class PassitiveExchangeLookTarget:PassitiveAction
    {
        protected override bool OnActionStart(BaseTrigger trigger)
        {
            Dictionary<string, object> triggerData = (trigger as PassitiveTrigger).triggerData;
            EngineHero attacker = triggerData["AtkHero"] as EngineHero;
            if(!attacker.IsInValid)
            {
                owner.ConditionTarget = attacker;
            }
            return true;
        }
    }
}

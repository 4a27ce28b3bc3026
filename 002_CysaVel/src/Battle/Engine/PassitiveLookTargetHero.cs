/*
 * Points the owner's ConditionTarget at a teammate: the main player hero when team_pos is
 * team_leader, otherwise a random team member, provided the chosen hero is valid.
 */
using System.Collections.Generic;

namespace Battle.Engine
{
    public class PassitiveLookTargetHero:PassitiveAction
    {
        protected override bool OnActionStart(BaseTrigger trigger)
        {
            Dictionary<string, object> triggerData = (trigger as PassitiveTrigger).triggerData;
            EngineHero hero = null;
            if(vals["team_pos"] == "team_leader")
            {
                hero = owner.manager.mainPlayerHero;
            }
            else
            {
                hero = owner.manager.GetRandomTeamMemberHero();
            }
            if (!hero.IsInValid)
            {
                owner.ConditionTarget = hero;
            }
            return true;
        }
    }
}

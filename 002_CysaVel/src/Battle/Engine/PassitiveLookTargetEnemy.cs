/*
 * Points the owner's ConditionTarget at the enemy found by the copy_enemy_id table value, when
 * that enemy is valid.
 */
using System.Collections.Generic;

namespace Battle.Engine
{
    public class PassitiveLookTargetEnemy:PassitiveAction
    {
        protected override bool OnActionStart(BaseTrigger trigger)
        {
            Dictionary<string, object> triggerData = (trigger as PassitiveTrigger).triggerData;
            EngineHero enemy = owner.manager.GetPVEEnmeyByCopyEnemyId(int.Parse(vals["copy_enemy_id"]));
            if(!enemy.IsInValid)
            {
                owner.ConditionTarget = enemy;
            }
            return true;
        }
    }
}

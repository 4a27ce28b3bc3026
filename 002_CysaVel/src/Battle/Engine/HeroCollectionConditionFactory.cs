/*
 * Maps the condition name from a collection's config row to a new condition instance. Any unknown
 * name, including null, gives the base class, whose CheckCondition is always false, so that
 * collection is never chosen through its condition.
 */
using CysaVel;

///条件集合工厂,根据字符串 返回特定的条件.
namespace Battle.Engine
{
    public class HeroCollectionConditionFactory
    {
        public static HBCollectionExchangeCondition GetBehaviourCollection(string behaviourName)
        {
            switch (behaviourName)
            {
                case "has_enemy_in_radius":
                    return new HBHasEnemyInRangeCondition();
                case "leave_init_position_distance":
                    return new HBLeaveInitPosCondition();
                case "infiniteTrue":
                    return new HBTRUECondition();
                case "leaveBattle":
                    return new HBTeamLeaderLeaveBattle();
                case "enterBattle":
                    return new HBTeamLeaderEnterBattle();

                default:
                    return new HBCollectionExchangeCondition();
            }
        }
    }
}

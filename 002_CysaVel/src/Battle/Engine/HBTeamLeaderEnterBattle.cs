/*
 * Holds while the room's MainHeroHasConditionEnemyExist flag is true; HBTeamLeaderLeaveBattle
 * tests the opposite.
 */
using CysaVel;


namespace Battle.Engine
{
    ///进入战斗
    public class HBTeamLeaderEnterBattle : HBCollectionExchangeCondition
    {
        public override bool CheckCondition(EngineHero hero)
        {
            return hero.manager.roomData.MainHeroHasConditionEnemyExist;
        }
    }
}

/*
 * Holds while the room's MainHeroHasConditionEnemyExist flag is false, the opposite of
 * HBTeamLeaderEnterBattle.
 */
using CysaVel;


namespace Battle.Engine
{
    ///离开战斗
    public class HBTeamLeaderLeaveBattle : HBCollectionExchangeCondition
    {
        public override bool CheckCondition(EngineHero hero)
        {
            return !hero.manager.roomData.MainHeroHasConditionEnemyExist;
        }
    }
}

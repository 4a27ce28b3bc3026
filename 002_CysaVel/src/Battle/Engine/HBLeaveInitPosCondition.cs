/*
 * Holds once the hero is farther than leave_battle_radiu from its initial position, measured
 * without the Y axis.
 */
using UnityEngine;


namespace Battle.Engine
{
    ///离开出生点的距离
    public class HBLeaveInitPosCondition : HBCollectionExchangeCondition
    {
        public double leave_battle_radiu_sqrt;
        public override void Init(DictCommoneBehaviourCollectionCondition.Model data)
        {
            base.Init(data);
            leave_battle_radiu_sqrt = double.Parse(vals["leave_battle_radiu"]);
            // Squared once here so each check compares squared values; a radius of 5 becomes 25.
            leave_battle_radiu_sqrt = leave_battle_radiu_sqrt * leave_battle_radiu_sqrt;
        }

        public override bool CheckCondition(EngineHero hero)
        {
            if (CommonUtil.SqrtDistanceNoY(hero.LocalPosition, hero.initLocalPosition) > leave_battle_radiu_sqrt)
            {
                return true;
            }
            return false;
        }
    }
}

/*
 * Holds when at least one enemy of the hero lies inside a circle range of warn_radiu and
 * warn_angle around the hero's position and facing, and sends those same two values out for
 * display.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle.Engine
{
    public class HBHasEnemyInRangeCondition : HBCollectionExchangeCondition
    {
        public float warn_radiu;
        public float warn_angle;

        public override void Init(DictCommoneBehaviourCollectionCondition.Model data)
        {
            base.Init(data);
            // Both keys must be present in the parameter string, or the dictionary lookup throws
            // before any check runs.
            warn_radiu = float.Parse(vals["warn_radiu"]);
            warn_angle = float.Parse(vals["warn_angle"]);
        }

        public override bool CheckCondition(EngineHero hero)
        {
            List<EngineHero> heros = hero.manager.GetValidHerosByTargetType(hero, TargetType.ENERMY, null);
            List<EngineHero> heros2 = hero.manager.GetHerosByRange(hero.LocalPosition, warn_radiu, warn_angle, hero.Forward, heros, ReleaseRangeType.Circle);
            return heros2.Count > 0;
        }

        protected override void OnShowCheckCondition(EngineHero hero, bool isShow)
        {
            hero.ExportDetectData(warn_radiu, warn_angle, isShow, ReleaseRangeType.Circle);
        }
    }
}

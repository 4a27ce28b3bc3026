/*
 * Always holds, so its collection is always eligible.
 */
using UnityEngine;

namespace Battle.Engine
{
    public class HBTRUECondition : HBCollectionExchangeCondition
    {
        public override bool CheckCondition(EngineHero hero)
        {
            return true;
        }
    }
}

/*
 * Broadcasts a Battle_AllEnemyTips scene event and completes immediately.
 */
namespace Battle.Engine {
    using UnityEngine;
    using CysaVel;

	public class EngineExeCopyFubenTips : EngineExeAction {

		protected override bool OnActionStart(BaseTrigger trigger)
        {
            SceneEventManager.SendEvent(new Battle_AllEnemyTips());
            return true;
        }
    }
}

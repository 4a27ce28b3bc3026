/*
 * Sets the battle finish manager's IsAllActionOver flag to true and completes immediately.
 */
namespace Battle.Engine {
    using UnityEngine;

    public class EngineExeAllFinish : EngineExeAction {

        protected override bool OnActionStart(BaseTrigger trigger)
        {
            SceneManager.Instance.m_battleFinishManager.IsAllActionOver = true;
            return true;
        }
    }
}

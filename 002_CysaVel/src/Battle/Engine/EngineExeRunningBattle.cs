/*
 * Switches the battle view's state machine to Running and completes immediately.
 */
namespace Battle.Engine {
    using UnityEngine;
    using CysaVel;

    public class EngineExeRunningBattle : EngineExeAction {

        protected override bool OnActionStart(BaseTrigger trigger)
        {
            SceneManager.Instance.m_battleView.fsmController.SwitchState(ViewState.Running);
            return true;
        }
    }
}

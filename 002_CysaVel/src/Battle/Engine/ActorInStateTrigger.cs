/*
 * Waits for a scene actor to switch into a configured AI state, then fires once. Ready registers
 * for state-switch scene events. Each event is matched against the actor from vals["actor_id"],
 * first by hero guid and then by the actor AI's current state. A match unregisters the handler
 * before calling Trigger. Clear also unregisters, so a step that is cleared or skipped stops
 * listening.
 */
using CysaVel;
using UnityEngine;

namespace Battle.Engine
{
    public class ActorInStateTrigger : EngineExeTrigger
    {
        public ActorInStateTrigger()
        {
        }

        public override void Ready(BaseTrigger.OnTrigger triggerFun)
        {
            base.Ready(triggerFun);

            //获取场景中角色
            CysaVel.SceneEventManager.Register(CysaVel.SceneEvent.Type.SEvt_ViewActorAI_SwitchState, OnActorStateChange);
        }

        //角色状态发生变化
        private void OnActorStateChange(object msg)
        {
            CysaVel.SEvt_ViewActorAI_SwitchState cmd = msg as CysaVel.SEvt_ViewActorAI_SwitchState;
            if (cmd != null)
            {
                int id = int.Parse(vals["actor_id"]);
                int stateId = int.Parse(vals["state_id"]);
                var engineState = ActorState.UNKOWN;
                // Only ids 0 to 19 are cast to ActorState; for example, state_id 25 stays UNKOWN.
                if (stateId >= 0 && stateId <= 19)
                {
                    engineState = (ActorState) stateId;
                }
                // The configured actor is looked up again on every event, so an actor that appears
                // after Ready can still match.
                ViewActor actor = GetViewActor(id);
                // 通过guid断定市是同一个角色
                if (actor != null && cmd.guid == actor.instHeroData.guid && actor.actorAI != null && actor.actorAI.GetCurrentStateType() == engineState)
                {
                    //角色切换到该状态，触发
                    SceneEventManager.UnRegister(SceneEvent.Type.SEvt_ViewActorAI_SwitchState, OnActorStateChange);
                    Trigger();
                }
            }
        }

        public override void Clear()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_ViewActorAI_SwitchState, OnActorStateChange);
            base.Clear();
        }
    }
}

/*
 * Trigger that listens for the scene-resource-loaded event from Enter onward. When the event
 * arrives it exits, which removes the listener before the base fires onExit.
 */
using System;

namespace CysaVel
{
    public class ExeTrig_EnterScene : ExeTriggerBase
    {
        public ExeTrig_EnterScene() { }

        public override void Init(DataBase data)
        {
            base.Init(data);
        }

        public override void Enter()
        {
            base.Enter();
            SceneEventManager.Register(SceneEvent.Type.SceneResourceLoadDone, OnTrigger);
        }

        public override void Exit()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.SceneResourceLoadDone, OnTrigger);
            base.Exit();
        }

        void OnTrigger(SceneEvent msg)
        {
            Exit();
        }
    }
}

/*
 * Fires on the first copy-animation-end scene event after Ready. It unregisters itself before
 * triggering, so later events cannot fire it again, and Clear removes the registration if the step
 * ends before any event arrives.
 */
namespace Battle.Engine
{
    public class CopyAnimEndTrigger : EngineExeTrigger
    {
        public CopyAnimEndTrigger()
        {
        }

        public override void Ready(BaseTrigger.OnTrigger triggerFun)
        {
            base.Ready(triggerFun);

            CysaVel.SceneEventManager.Register(CysaVel.SceneEvent.Type.SEvt_CopyAnimEnd, OnCopyAnimEnd);
        }

        public override void Clear()
        {
            CysaVel.SceneEventManager.UnRegister(CysaVel.SceneEvent.Type.SEvt_CopyAnimEnd, OnCopyAnimEnd);
            base.Clear();
        }

        private void OnCopyAnimEnd(CysaVel.SceneEvent msg)
        {
            CysaVel.SceneEventManager.UnRegister(CysaVel.SceneEvent.Type.SEvt_CopyAnimEnd, OnCopyAnimEnd);
            Trigger();
        }
    }
}

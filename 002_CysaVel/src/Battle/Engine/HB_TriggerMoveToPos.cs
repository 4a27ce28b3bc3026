/*
 * Walks the hero toward targetPos on each update until PathToPosition returns true or the hero can
 * no longer move. It sends a move event in the facing direction on start and a zero-vector stop
 * event on finish.
 */
using CysaVel;

///移动到特定的位置.
namespace Battle.Engine
{
    public class HB_TriggerMoveToPos : HeroBehaviour
    {
        public UnityEngine.Vector3 targetPos;

        public override bool Check()
        {
            // Eligible whenever it is not already running.
            if (Active) { return false; } else { return true; }
        }

        public override void OnStart()
        {
            base.OnStart();
            owner.ExportMoveData(owner.Forward,SceneEvent_Battle_LogicToScene_Move.State.Move);
        }

        public override void OrderUpdate()
        {
            if (!owner.heroAttribtueManager.CanMove)
            {
                WillFinish = true;
                return;
            }
            // Each step uses this tick's delta time and the current move speed.
            if (owner.PathToPosition(targetPos, owner.heroAttribtueManager.moveSpeed.value, owner.manager.deltaTime, false, 0f))
            {
                WillFinish = true;
                return;
            }
        }

        public override void OnFinish()
        {
            owner.ExportMoveData(UnityEngine.Vector3.zero, SceneEvent_Battle_LogicToScene_Move.State.End);
            base.OnFinish();
        }
    }
}

/*
 * Paths the hero back to its spawn position, initLocalPosition. Check refuses when the hero is
 * already within a distance value of 0.0001, and OrderUpdate ends the run on arrival or when the
 * hero can no longer move.
 */
using UnityEngine;

namespace Battle.Engine
{
    public class HB_MoveToInit : HeroBehaviour
    {
        public override bool Check()
        {
            if (Active)
                return false;
            if (!owner.heroAttribtueManager.CanMove)
                return false;
            if (CommonUtil.SqrtDistanceNoY(owner.LocalPosition, owner.initLocalPosition) <= 0.0001f)
                return false;
            return true;
        }

        public override void OnStart()
        {
            base.OnStart();
            owner.ExportMoveData(owner.Forward, CysaVel.SceneEvent_Battle_LogicToScene_Move.State.Move);
        }

        public override void OrderUpdate()
        {
            if (!owner.heroAttribtueManager.CanMove)
            {
                WillFinish = true;
                return;
            }
            if (owner.PathToPosition(owner.initLocalPosition, owner.heroAttribtueManager.moveSpeed.value, owner.manager.deltaTime))
            {
                WillFinish = true;
            }
        }
    }
}

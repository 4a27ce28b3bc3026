/*
 * Paths the hero to the manager's last order position. The point is read once in Check, so later
 * changes to the order position do not redirect a run already in progress. The behaviour ends when
 * PathToPosition reports arrival or when the hero cannot move.
 */
using UnityEngine;

namespace Battle.Engine
{
    public class HB_MoveToCopyNextPos : HeroBehaviour
    {
        private Vector3 nextOrderPos;
        public override bool Check()
        {
            if (Active)
                return false;
            if (!owner.heroAttribtueManager.CanMove)
                return false;
            nextOrderPos = owner.manager.GetLastOrderPosition();
            // A distance value above 0.0001 is needed to start, so a hero already on the point
            // never starts.
            if (CommonUtil.SqrtDistanceNoY(owner.LocalPosition, nextOrderPos) > 0.0001f)
                return true;
            return false;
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
            if (owner.PathToPosition(nextOrderPos, owner.heroAttribtueManager.moveSpeed.value, owner.manager.deltaTime))
            {
                WillFinish = true;
            }
        }
    }
}

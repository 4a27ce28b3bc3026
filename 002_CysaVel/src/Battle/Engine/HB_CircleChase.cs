/*
 * Drives a hero toward an enemy that is picked and stored as the owner's ConditionTarget. It
 * alternates between a MOVE step, which steps toward a point near that target, and an IDLE step,
 * which waits until the point becomes reachable again. Check chooses the target, OnStart picks the
 * first step, and OrderUpdate runs one step per tick. The goal point lives in conditionTargetPos,
 * which both CouldMoveToConditionTarget and MoveToConditionTarget refresh and read. Each step
 * change sends a Move or End event so the scene side starts or stops moving the hero.
 */
using UnityEngine;

namespace Battle.Engine
{
    public class HB_CircleChase : HeroBehaviour
    {
        public enum IdleStep
        {
            NONE,
            IDLE,
            MOVE
        }

        public enum MoveType
        {
            SimpleMove,
            NavMove
        }

        /// <summary>
        /// NONE only holds before the first OnStart; OrderUpdate has no case for it, so a NONE step
        /// does nothing.
        /// </summary>
        protected IdleStep idleStep = IdleStep.NONE;
        /// <summary>
        /// Once switched to NavMove it stays there for the rest of the run, until OnStart resets it
        /// to SimpleMove.
        /// </summary>
        protected MoveType moveType = MoveType.SimpleMove;
        /// <summary>
        /// Kept between ticks: when the owner cannot currently search a position for the target,
        /// the last stored point is reused.
        /// </summary>
        public Vector3 conditionTargetPos = new Vector3();

        public override void Init(EngineHero hero, DictCommoneBehaviour.Model data)
        {
            base.Init(hero, data);
        }
        /// <summary>
        /// Besides answering, this sets owner.ConditionTarget as a side effect, so the target is in
        /// place before OnStart runs; a null result refuses the start.
        /// </summary>
        public override bool Check()
        {
            if (Active)
                return false;
            if (!owner.heroAttribtueManager.CanMove)
                return false;
            owner.ConditionTarget = owner.GetConditinTargetEnemy(out Vector3 pos, owner.defaultEyeSpace);
            if (owner.ConditionTarget == null)
                return false;
            return true;
        }

        public override void OnStart()
        {
            base.OnStart();
            moveType = MoveType.SimpleMove;
            if (CouldMoveToConditionTarget())
            {
                idleStep = IdleStep.MOVE;
                owner.ExportMoveData(owner.Forward, CysaVel.SceneEvent_Battle_LogicToScene_Move.State.Move);
            }
            else
            {
                idleStep = IdleStep.IDLE;
                owner.ExportMoveData(Vector3.zero, CysaVel.SceneEvent_Battle_LogicToScene_Move.State.End);
            }
        }

        public override void OnFinish()
        {
            base.OnFinish();
        }

        /// <summary>
        /// Movement being blocked or the target turning invalid ends the behaviour, and both are
        /// checked before any step work on each tick.
        /// </summary>
        public override void OrderUpdate()
        {
            if (!owner.heroAttribtueManager.CanMove)
            {
                WillFinish = true;
                return;
            }
            if (owner.ConditionTarget.IsInValid)
            {
                WillFinish = true;
                return;
            }
            switch (idleStep)
            {
                case IdleStep.MOVE:
                    // 移动到攻击位置 如果找不到就停止
                    if (MoveToConditionTarget())
                    {
                        idleStep = IdleStep.IDLE;
                        owner.ExportMoveData(Vector3.zero, CysaVel.SceneEvent_Battle_LogicToScene_Move.State.End);
                    }
                    break;

                case IdleStep.IDLE:
                    if (CouldMoveToConditionTarget())
                    {
                        idleStep = IdleStep.MOVE;
                        owner.ExportMoveData(owner.Forward, CysaVel.SceneEvent_Battle_LogicToScene_Move.State.Move);
                    }
                    break;
            }
        }

        protected bool CouldMoveToConditionTarget()
        {
            if (owner.ConditionTarget == null)
                return false;
            // The point is only refreshed when a search position is available; otherwise the
            // earlier point stands.
            if (owner.CouldSearchGetTargetPos(owner.ConditionTarget))
                conditionTargetPos = owner.GetTargetSplitPos(owner.ConditionTarget);

            // When bit value 2 of collideDetectLayer is set, the route from the current position
            // to the point must pass ConditionObstructions, or the point counts as unreachable.
            if ((owner.collideDetectLayer & 2) != 0)
            {
                //判断条件目标点能不能到达
                EngineObstacle obstcl = null;
                if (!owner.ConditionObstructions(owner.LocalPosition, conditionTargetPos, ref obstcl))
                    return false;
            }

            // A distance value of 0.0001 or less means the hero already stands on the point, so
            // there is nothing to move to.
            float sqrtDistToPoint = CommonUtil.SqrtDistanceNoY(owner.LocalPosition, conditionTargetPos);
            if (sqrtDistToPoint <= 0.0001f)
                return false;
            if (!owner.heroAttribtueManager.CanMove)
                return false;
            return true;
        }


        /// <summary>
        /// Returns true when the step is over, either because the target is gone or because the
        /// chosen move reports arrival; false means keep moving next tick.
        /// </summary>
        protected bool MoveToConditionTarget()
        {
            if (owner.ConditionTarget == null)
                return true;
            // A target that is moving away gets a direction-based point; otherwise the split
            // position is used when it can be searched.
            if (owner.IsTargetLeaveMe(owner.ConditionTarget))
                conditionTargetPos = owner.GetTargetDirPos(owner.ConditionTarget);
            else if (owner.CouldSearchGetTargetPos(owner.ConditionTarget))
                conditionTargetPos = owner.GetTargetSplitPos(owner.ConditionTarget);

            switch (moveType)
            {
                case MoveType.SimpleMove:
                    owner.RotationAt(owner.ConditionTarget.LocalPosition);
                    if (owner.SimpleMoveToPosition(conditionTargetPos, owner.heroAttribtueManager.moveSpeed.value, out bool finish))
                        return true;
                    // A finish flag without arrival from the simple move switches later ticks to
                    // path-based movement.
                    if (finish)
                        moveType = MoveType.NavMove;
                    break;
                case MoveType.NavMove:
                    if (owner.PathToPosition(conditionTargetPos, owner.heroAttribtueManager.moveSpeed.value, owner.manager.deltaTime))
                        return true;
                    break;
            }
            return false;
        }
    }
}

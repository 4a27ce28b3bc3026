/*
 * Walks a hero back and forth between two points set relative to its spawn, pausing at each end.
 * Init converts the configured offsets into sourcePos and targetPos, and OnStart heads to
 * sourcePos. OrderUpdate alternates between MOVE and IDLE, swapping the destination through
 * FreshNextPos after each pause and sending a Move or End event on every switch.
 */
using UnityEngine;

namespace Battle.Engine
{
    public class HB_LinePatrol : HeroBehaviour
    {
        public enum PatrolState
        {
            NONE,
            MOVE,
            IDLE,
        }
        public PatrolState patrolState = PatrolState.NONE;
        public Vector3 sourcePos;
        public Vector3 targetPos;
        protected Vector3 currentTargetPos = new Vector3();
        protected double spaceTime;
        protected double timer;
        public override void Init(EngineHero hero, DictCommoneBehaviour.Model data)
        {
            base.Init(hero, data);
            float startXOffset = float.Parse(beParams["startX"]);
            float startZOffset = float.Parse(beParams["startZ"]);
            float endX = float.Parse(beParams["endX"]);
            float endZ = float.Parse(beParams["endZ"]);
            // The offsets become positions using the spawn position and spawn facing, with y taken
            // from the hero's current height; the extra distance output is not used.
            sourcePos = CommonUtil.TransPosition(new Vector3(startXOffset, hero.LocalPosition.y, startZOffset), hero.initLocalPosition, hero.initForward, out Vector3 dist);
            targetPos = CommonUtil.TransPosition(new Vector3(endX, hero.LocalPosition.y, endZ), hero.initLocalPosition, hero.initForward, out dist);
            // This is only a starting value, because each arrival overwrites spaceTime with a
            // random pause.
            spaceTime = double.Parse(beParams["spaceTime"]);
        }

        public override bool Check()
        {
            if (Active)
                return false;
            if (!owner.heroAttribtueManager.CanMove)
                return false;
            return true;
        }

        public override void OnStart()
        {
            base.OnStart();
            currentTargetPos = sourcePos;
            patrolState = PatrolState.MOVE;
            timer = 0;
            owner.ExportMoveData(owner.Forward, CysaVel.SceneEvent_Battle_LogicToScene_Move.State.Move);
        }

        public override void OrderUpdate()
        {
            if (!owner.heroAttribtueManager.CanMove)
            {
                WillFinish = true;
                return;
            }
            switch (patrolState)
            {
                case PatrolState.MOVE:
                    if (owner.MoveRotationToPosition(currentTargetPos))
                    {
                        // Example: an otherValue of 0.5 gives a pause of 0.5 * 3 + 3 = 4.5
                        // seconds.
                        spaceTime = owner.randomUtil.otherValue * 3 + 3;
                        patrolState = PatrolState.IDLE;
                        owner.ExportMoveData(Vector3.zero, CysaVel.SceneEvent_Battle_LogicToScene_Move.State.End);
                    }
                    break;
                case PatrolState.IDLE:
                    // timer counts up from zero and resets when the next leg begins.
                    timer += owner.manager.deltaTime;
                    if (timer > spaceTime)
                    {
                        timer = 0;
                        FreshNextPos();
                        patrolState = PatrolState.MOVE;
                        owner.ExportMoveData(owner.Forward, CysaVel.SceneEvent_Battle_LogicToScene_Move.State.Move);
                    }
                    break;
            }
        }

        public Vector3 FreshNextPos()
        {
            // Any goal other than sourcePos sends the hero back to sourcePos, so the cycle always
            // returns to the two ends.
            if (currentTargetPos != sourcePos)
                currentTargetPos = sourcePos;
            else
                currentTargetPos = targetPos;
            return currentTargetPos;
        }
    }
}

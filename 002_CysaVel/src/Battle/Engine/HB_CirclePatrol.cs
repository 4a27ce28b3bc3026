/*
 * Makes a hero wander around its spawn point. It first walks back to initLocalPosition and waits
 * spaceTime seconds. It then walks to a random point on a circle of patrolRadius around the spawn
 * and repeats. OrderUpdate toggles between MOVE and IDLE, sending a Move or End event on each
 * switch, and quits once the hero cannot move.
 */
using UnityEngine;

namespace Battle.Engine
{
    public class HB_CirclePatrol : HeroBehaviour
    {
        public enum PatrolState
        {
            NONE,
            MOVE,
            IDLE,
        }
        public PatrolState patrolState = PatrolState.NONE;
        protected Vector3 currentTargetPos = new Vector3();
        protected float patrolRadius;
        protected double spaceTime;
        protected double timer;
        public override void Init(EngineHero hero, DictCommoneBehaviour.Model data)
        {
            base.Init(hero, data);
            // Both config values are parsed at Init, so a missing key or unparsable text fails
            // here rather than during the patrol.
            patrolRadius = float.Parse(beParams["patrol_radiu"]);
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
            // The first leg always returns to the spawn point before any random leg.
            currentTargetPos = owner.initLocalPosition;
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
                        patrolState = PatrolState.IDLE;
                        owner.ExportMoveData(Vector3.zero, CysaVel.SceneEvent_Battle_LogicToScene_Move.State.End);
                    }
                    break;
                case PatrolState.IDLE:
                    // timer adds the manager's tick time and restarts from zero on each departure.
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
            // Example: ox 0.3 and oz 0.4 normalise to (0.6, 0, 0.8); with patrolRadius 5 the
            // target is the spawn plus (3, 0, 4). If both values are zero, Unity's normalized
            // gives a zero vector and the target is the spawn itself.
            double ox = owner.randomUtil.otherValue;
            double oz = owner.randomUtil.otherValue;
            Vector3 offset = new Vector3((float)ox, 0, (float)oz);
            offset = offset.normalized;
            currentTargetPos = owner.initLocalPosition + offset * patrolRadius;
            // PositionValidate writes its corrected result back over the raw point.
            CommonUtil.PositionValidate(currentTargetPos, out currentTargetPos);
            return currentTargetPos;
        }
    }
}

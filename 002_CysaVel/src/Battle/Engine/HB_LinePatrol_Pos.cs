/*
 * Walks a hero back and forth between two fixed scene points, waiting spaceTime seconds at each
 * end. The points come from DictScenePointManager, looked up by the room's scene resource id and
 * by the startPos and endPos ids from config. OnStart heads to the first point. OrderUpdate
 * switches between MOVE and IDLE, sending a Move or End event at each switch and swapping the goal
 * through FreshNextPos.
 */
using UnityEngine;

namespace Battle.Engine
{
    public class HB_LinePatrol_Pos : HeroBehaviour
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

            int startPos = int.Parse(beParams["startPos"]);
            int endPos = int.Parse(beParams["endPos"]);
            // The same lookup is repeated for endPos; both points are absolute scene positions,
            // unlike the spawn-relative offsets of HB_LinePatrol.
            DictScenePointManager.Model posModel = DictScenePointManager.Instance.GetModel(hero.manager.roomData.senceData.sence_res_id, startPos);

            sourcePos = new Vector3(posModel.positionx, posModel.PositionY, posModel.positionz);

            posModel = DictScenePointManager.Instance.GetModel(hero.manager.roomData.senceData.sence_res_id, endPos);
            targetPos = new Vector3(posModel.positionx, posModel.PositionY, posModel.positionz);
            // The pause length stays fixed for the whole patrol.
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
                        patrolState = PatrolState.IDLE;
                        owner.ExportMoveData(Vector3.zero, CysaVel.SceneEvent_Battle_LogicToScene_Move.State.End);
                    }
                    break;
                case PatrolState.IDLE:
                    // Once timer exceeds spaceTime, it restarts at zero and the next leg begins.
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
            // From sourcePos the goal becomes targetPos; from anywhere else it becomes sourcePos.
            if (currentTargetPos != sourcePos)
                currentTargetPos = sourcePos;
            else
                currentTargetPos = targetPos;
            return currentTargetPos;
        }
    }
}

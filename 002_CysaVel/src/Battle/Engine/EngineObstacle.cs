/*
 * Obstacle in the battle engine that holds a position, two axes and an open or closed state.
 * InitData must run before anything else, since it sets the manager, table model and axes that the
 * other methods read. Every state change goes through the manager's export utility so the new
 * state is reported. OnDrawGizmos draws the obstacle as a cross coloured by its state.
 */
using CysaVel;
using UnityEngine;

namespace Battle.Engine
{
    public class EngineObstacle
    {
        public long inputGUID;
        public long guid;
        public EngineManager manager;
        public DictObstacle.Model obModelData;

        public Vector3 localPosition;
        public Vector3 forward;
        /// <summary>
        /// Perpendicular axis, which is forward rotated by 90 degrees; the gizmo draws the model
        /// length along it.
        /// </summary>
        public Vector3 veticle;

        /// <summary>
        /// Half the model length, set in InitData; a length of 4 gives 2.
        /// </summary>
        public float LengthR2;

        public CysaVel.ObstacleState currentState = ObstacleState.Close;


        public EngineObstacle()
        {
        }

        public void InitData(Battle.Engine.InputData.InputObstacleData inputData, EngineManager manager)
        {
            guid = manager.GetUniquedId;
            this.manager = manager;
            inputGUID = inputData.inputGUID;
            obModelData = manager.currentTableDataUtil.dictDataManager.dictObstacle.GetModel(inputData.obstacleID);
            LengthR2 = (float)this.obModelData.length * 0.5f;
            // The scene point is looked up by the room's scene resource id plus the input position
            // id, and its euler value turns Vector3.forward into this obstacle's forward.
            DictScenePointManager.Model scenePoint = DictScenePointManager.Instance.GetModel(this.manager.roomData.senceData.sence_res_id, inputData.positionID);
            localPosition = new Vector3(scenePoint.positionx, scenePoint.PositionY, scenePoint.positionz);
            forward = CommonUtil.Rotation(Vector3.forward, scenePoint.eluery);
            veticle = CommonUtil.Rotation(forward, 90);
            // Only the exact string "close" starts the obstacle closed; any other value, null
            // included, starts it open.
            currentState = inputData.initState == "close" ? CysaVel.ObstacleState.Close : CysaVel.ObstacleState.Open;
        }

        public void Ready()
        {
        }

        public void OpenTrigger(EngineExeTrigger trigger)
        {
            currentState = CysaVel.ObstacleState.Open;
            this.manager.exportDataUtil.ExportObstacleState(this);
        }

        public void CloseTrigger(EngineExeTrigger trigger)
        {
            currentState = CysaVel.ObstacleState.Close;
            this.manager.exportDataUtil.ExportObstacleState(this);
        }

        public void Close()
        {
            currentState = CysaVel.ObstacleState.Close;
            this.manager.exportDataUtil.ExportObstacleState(this);
        }

        public void Open()
        {
            currentState = CysaVel.ObstacleState.Open;
            this.manager.exportDataUtil.ExportObstacleState(this);
        }
        public void Clear()
        {
        }

        public void OnDrawGizmos()
        {
            // Yellow means closed and cyan means open.
            if (currentState == ObstacleState.Close)
            {
                Gizmos.color = new Color(1f, 1f, 0, 1f);
            }
            else
            {
                Gizmos.color = new Color(0, 1f, 1f, 1f);
            }

            // Width runs along forward and length along veticle, both centred on localPosition.
            Gizmos.DrawLine(localPosition - forward * (float)obModelData.width / 2, localPosition + forward * (float)obModelData.width / 2);
            Gizmos.DrawLine(localPosition - veticle * (float)obModelData.length / 2, localPosition + veticle * (float)obModelData.length / 2);
        }
    }
}

/*
 * Divides the battle scene into a grid of square cells between two scene points, assigns each
 * configured scene NPC to the cell holding its position, and drives the local NPC and camera-area
 * managers. Init must run first, because it adds the LocalNpcManager and
 * CameraAreaViewModelManager components to the same GameObject. StartRunning then sizes the grid
 * from config and builds the static cells before the NPC cells, since each NPC cell wraps the
 * static cell at the same index, and finally starts both managers. Update runs only after the
 * battle-start event sets working. GetAreaIndex is the position-to-cell mapping shared with
 * LocalNpcManager.
 */
using CysaVel;
using Battle.Engine.InputData;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    public class SceneAreaManager : MonoBehaviour
    {
        /// <summary>
        /// Static, so each StartRunning overwrites it, and StaticAreaCell.Init and GetAreaIndex
        /// read the value current at that time.
        /// </summary>
        public static float X_Length = 20f;

        public static float Z_Length = 20f;

        private const long StartIncreaceUniquedID = 0L;

        public StaticAreaCell[,] staticAreas;

        public NpcAreaCell[,] npcCellInfos;

        public SceneManager manager;

        public LocalNpcManager localNpcManager;

        public CameraAreaViewModelManager cameraAreaViewManager;

        private long increaceUniquedId;

        private int sceneID;

        public DictScenePointManager.Model leftDown;

        public DictScenePointManager.Model rightTop;

        public int xCount;

        public int zCount;

        public float sceneXLength;

        public float sceneZLength;

        public bool working;

        private float time;

        private float curTime;

        private float waitTime = 0.5f;

        public long GetUniquedId
        {
            get
            {
                // Pre-increment means the first id returned is 1, and every read of the property
                // uses up an id.
                return ++ this.increaceUniquedId;
            }
        }

        public DictScene.Model currentSceneModelData
        {
            get
            {
                // Looked up again on every access, using the sceneID set in StartRunning.
                return DictDataManager.Instance.dictScene.GetModel(this.sceneID);
            }
        }

        public void Init(SceneManager manager)
        {
            this.manager = manager;
            this.localNpcManager = base.gameObject.AddComponent<LocalNpcManager>();
            this.localNpcManager.Init(this);
            this.cameraAreaViewManager = base.gameObject.AddComponent<CameraAreaViewModelManager>();
        }

        public void StartRunning()
        {
            // In these modes no grid is built and neither manager is started.
            if (SceneManager.Instance.sceneType == SceneType.MMO)
            {
                return;
            }
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.TeamFuben)
            {
                return;
            }
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.UnionFuben)
            {
                return;
            }
            DictBattleConfig.Model model = DictDataManager.Instance.dictBattleConfig.GetModel(22);
            // Cell size comes from the battle config entry with id 22, converted to an integer; Z
            // uses the same value, so cells are square.
            SceneAreaManager.X_Length = CysaVel.Convert.ToInt(model.nameValue);
            SceneAreaManager.Z_Length = SceneAreaManager.X_Length;
            this.sceneID = SceneManager.Instance.GetCurMmoSceneData().sence_id;
            this.leftDown = DictScenePointManager.Instance.GetModel(this.currentSceneModelData.sence_res_id, 9001);
            this.rightTop = DictScenePointManager.Instance.GetModel(this.currentSceneModelData.sence_res_id, 9002);
            this.sceneXLength = Mathf.Abs((float)(this.rightTop.positionx - this.leftDown.positionx));
            this.sceneZLength = Mathf.Abs((float)(this.rightTop.positionz - this.leftDown.positionz));
            // This equals ceil(L/X + 0.5), which always covers the whole length and can add one
            // extra cell. Example: L 50 and X 20 give ceil(120/40) = 3 cells spanning 60; L 60
            // gives ceil(3.5) = 4.
            this.xCount = Mathf.CeilToInt((2f * this.sceneXLength + SceneAreaManager.X_Length) / (2f * SceneAreaManager.X_Length));
            this.zCount = Mathf.CeilToInt((2f * this.sceneZLength + SceneAreaManager.Z_Length) / (2f * SceneAreaManager.Z_Length));
            this.InitStaticCell();
            this.InitNpcCell();
            this.localNpcManager.StartRunning();
            this.cameraAreaViewManager.StartRunning();
            SceneEventManager.Register(SceneEvent.Type.Battle_SceneToLogic_StartBattleRunning, new SceneEventManager.EventHandler(this.OnStartEngineRunning));
        }

        private void OnStartEngineRunning(object msg)
        {
            this.working = true;
        }

        private void InitStaticCell()
        {
            this.staticAreas = new StaticAreaCell[this.xCount, this.zCount];
            for (int i = 0; i < this.xCount; i++)
            {
                for (int j = 0; j < this.zCount; j++)
                {
                    this.staticAreas[i, j] = new StaticAreaCell(i, j);
                    // Cell (i,j) spans from leftDown plus i cell lengths to leftDown plus i+1 cell
                    // lengths on each axis, at height 0.
                    this.staticAreas[i, j].Init(new Vector3(this.leftDown.positionx + i * SceneAreaManager.X_Length, 0f, this.leftDown.positionz + j * SceneAreaManager.Z_Length), new Vector3(this.leftDown.positionx + (i + 1) * SceneAreaManager.X_Length, 0f, this.leftDown.positionz + (j + 1) * SceneAreaManager.Z_Length));
                }
            }
        }

        private void InitNpcCell()
        {
            this.npcCellInfos = new NpcAreaCell[this.xCount, this.zCount];
            int i, j;
            for (i = 0; i < this.xCount; i++)
            {
                for (j = 0; j < this.zCount; j++)
                {
                    this.npcCellInfos[i, j] = new NpcAreaCell(this.staticAreas[i, j]);
                }
            }
            List<DictSceneNpc.Model> sceneNpcInScene = DictDataManager.Instance.dictSceneNpc.GetSceneNpcInScene(this.sceneID);
            int x = 0;
            int z = 0;
            foreach (DictSceneNpc.Model current in sceneNpcInScene)
            {
                DictScenePointManager.Model model = DictScenePointManager.Instance.GetModel(this.currentSceneModelData.sence_res_id, current.position_id);
                this.GetAreaIndex(new Vector3(model.positionx, model.PositionY,  model.positionz), out x, out z);
                // GetAreaIndex returns -1 for a point exactly on the lower edge, so only that case
                // is moved into cell 0.
                if (x < 0 && model.positionx == this.leftDown.positionx)
                {
                    x = 0;
                }
                if (z < 0 && model.positionz == this.leftDown.positionz)
                {
                    z = 0;
                }
                // Each NPC gets a new id from GetUniquedId.
                InputPlayerData inputPlayerData = DataUtil.GetInputPlayerData(this.currentSceneModelData, current.id, this.GetUniquedId);
                this.npcCellInfos[x, z].AddNpcInitData(inputPlayerData);
            }
        }

        public void Release()
        {
            this.working = false;
            this.time = 0f;
            // Resetting time to 0 makes the first Update after the next battle start tick
            // immediately.
            this.waitTime = 0.5f;
            this.curTime = 0f;
            this.cameraAreaViewManager.Release();
            this.localNpcManager.Release();
            SceneEventManager.UnRegister(SceneEvent.Type.Battle_SceneToLogic_StartBattleRunning, new SceneEventManager.EventHandler(this.OnStartEngineRunning));
        }

        public void GetAreaIndex(Vector3 position, out int xIndex, out int zIndex)
        {
            // Taking the ceiling and subtracting one puts a coordinate that lies exactly on a
            // boundary into the lower cell. Example with X 20: offset 25 gives ceil(1.25)-1 = 1,
            // offset 20 gives 0, and offset 0 gives -1. Results can be negative or reach the
            // count, so callers check bounds.
            xIndex = Mathf.CeilToInt((position.x - this.leftDown.positionx) / SceneAreaManager.X_Length) - 1;
            zIndex = Mathf.CeilToInt((position.z - this.leftDown.positionz) / SceneAreaManager.Z_Length) - 1;
        }

        private void Update()
        {
            if (!this.working)
            {
                return;
            }
            if (SceneManager.Instance.sceneType == SceneType.MMO)
            {
                return;
            }
            this.curTime = Time.time;
            // Throttles both managers to at most one call each per waitTime seconds.
            if (this.curTime - this.time > this.waitTime)
            {
                this.time = this.curTime;
                this.localNpcManager.OrderUpdate();
                this.cameraAreaViewManager.OrderUpdate();
            }
        }

        private void OnDrawGizmos()
        {
            if (!this.working)
            {
                return;
            }
            // Outlines every static cell in red, then lets the camera manager draw.
            Gizmos.color = new Color(1f, 0f, 0f, 1f);
            StaticAreaCell[,] areas = this.staticAreas;
            int length = areas.GetLength(0);
            int length2 = areas.GetLength(1);
            int i;
            for (i = 0; i < length; i++)
            {
                for (int j = 0; j < length2; j++)
                {
                    areas[i, j].OnDrawGizmos();
                }
            }
            this.cameraAreaViewManager.DrawGizmos();
        }
    }
}

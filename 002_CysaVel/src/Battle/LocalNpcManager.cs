/*
 * Spawns and removes locally generated NPCs as the main hero moves across the scene grid that
 * SceneAreaManager builds. The battle-start event triggers a first detection. After that,
 * SceneAreaManager's throttled Update calls OrderUpdate, which runs detection only once enough
 * time has passed and the hero has moved far enough. Detection maps the hero position to a grid
 * cell; on a cell change, cells more than two steps from the new cell are removed and cells within
 * one step are spawned. localShowAreas is the set of cells with live NPCs, and each cell's
 * dynamicNPCPlayerGUIDs lists the players spawned for it.
 */
using CysaVel;
using Battle.Engine;
using Battle.Engine.InputData;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    public class LocalNpcManager : MonoBehaviour
    {
        public SceneAreaManager areaManager;

        /// <summary>
        /// Cells whose NPCs are currently spawned; a cell never appears twice because cells are
        /// added only after an IndexOf check.
        /// </summary>
        public List<NpcAreaCell> localShowAreas = new List<NpcAreaCell>();

        /// <summary>
        /// Cells within one step of the current cell, recomputed on each cell change; only
        /// OnDrawGizmos reads it afterwards.
        /// </summary>
        private List<NpcAreaCell> nearNpcAreas;

        /// <summary>
        /// Null until the first detection, so the first in-grid detection always counts as a change
        /// and spawns the starting neighbourhood.
        /// </summary>
        private NpcAreaCell currentNpcArea;

        private NpcAreaCell detectNpcArea;

        /// <summary>
        /// lastDetectPos and lastDetectTime are written only when a cell change is detected, so
        /// OrderUpdate's gates measure from the last change, not from the last check.
        /// </summary>
        public Vector3 lastDetectPos;

        public float lastDetectTime;

        public void Init(SceneAreaManager manager)
        {
            this.areaManager = manager;
        }

        internal void StartRunning()
        {
            this.currentNpcArea = null;
            this.detectNpcArea = null;
            this.localShowAreas.Clear();
            // Registered before SceneAreaManager registers its own handler for the same event.
            SceneEventManager.Register(SceneEvent.Type.Battle_SceneToLogic_StartBattleRunning, new SceneEventManager.EventHandler(this.OnStartEngineBattle));
        }

        private void OnStartEngineBattle(object data)
        {
            // Excludes the same modes as SceneAreaManager.StartRunning, and skips local detection
            // when NPCs come from the server.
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
            if (!SceneManager.NpcFromServer)
            {
                this.DetectNpc();
            }
        }

        public void Release()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.Battle_SceneToLogic_StartBattleRunning, new SceneEventManager.EventHandler(this.OnStartEngineBattle));
            this.currentNpcArea = null;
            this.detectNpcArea = null;
            this.localShowAreas.Clear();
        }

        public void OnMainHeroChangedArea(NpcAreaCell sourceNpcArea, NpcAreaCell targetNpcArea)
        {
            // Two distances form a margin: a shown cell is dropped only when it is more than two
            // cells away in x or z, but cells are added only within one. Example: moving from
            // (3,3) to (4,3) keeps (2,3), which is two away, and drops (1,3).
            List<NpcAreaCell> leavingAreas = new List<NpcAreaCell>();
            int i;
            // Iterates backward so RemoveAt does not shift entries that have not been visited yet.
            for (i = this.localShowAreas.Count - 1; i >= 0; i--)
            {
                if (!targetNpcArea.isNearArea(this.localShowAreas[i], 2))
                {
                    leavingAreas.Add(this.localShowAreas[i]);
                    this.localShowAreas.RemoveAt(i);
                }
            }
            this.nearNpcAreas = this.GetNearNpcArea(targetNpcArea, 1);
            List<NpcAreaCell> enteringAreas = new List<NpcAreaCell>();
            int j;
            for (j = this.nearNpcAreas.Count - 1; j >= 0; j--)
            {
                // Cells kept from before are skipped so their NPCs are not spawned a second time.
                if (this.localShowAreas.IndexOf(this.nearNpcAreas[j]) == -1)
                {
                    enteringAreas.Add(this.nearNpcAreas[j]);
                    this.localShowAreas.Add(this.nearNpcAreas[j]);
                }
            }
            SceneEvent_Battle_LogicToScene_HeroChange sceneEvent_Battle_LogicToScene_HeroChange = new SceneEvent_Battle_LogicToScene_HeroChange();
            for (int k = 0; k < leavingAreas.Count; k++)
            {
                for (int l = 0; l < leavingAreas[k].dynamicNPCPlayerGUIDs.Count; l++)
                {
                    long dynamicNPCPlayerGUID = leavingAreas[k].dynamicNPCPlayerGUIDs[l];
                    EnginePlayer localBattleCellByServerGuid = SceneManager.Instance.m_battleEngine.GetLocalBattleCellByServerGuid(dynamicNPCPlayerGUID);
                    // The hero guid is read before Destroy so it can still be reported in
                    // unloadHeroIds.
                    long heroGuid = localBattleCellByServerGuid.mainHero.guid;
                    localBattleCellByServerGuid.Destroy();
                    SceneManager.Instance.m_battleEngine.roomData.PlayerExitBattle(localBattleCellByServerGuid);
                    sceneEvent_Battle_LogicToScene_HeroChange.unloadHeroIds.Add(heroGuid);
                }
                // Clearing the list lets the cell spawn fresh players from npcDatas if it is
                // entered again.
                leavingAreas[k].ClearNpcPlayerGUID();
            }
            // Sent on every cell change, with an empty unloadHeroIds list when nothing left.
            SceneEventManager.SendEvent(sceneEvent_Battle_LogicToScene_HeroChange);
            for (int m = 0; m < enteringAreas.Count; m++)
            {
                for (int n = 0; n < enteringAreas[m].npcDatas.Count; n++)
                {
                    EnginePlayer enginePlayer;
                    SceneManager.Instance.m_netReceiveManger.AddAndPushEnginePlayer(enteringAreas[m].npcDatas[n], out enginePlayer);
                    // The objGuid stored here is the value the leaving pass later hands to
                    // GetLocalBattleCellByServerGuid.
                    enteringAreas[m].ActiveNpcPlayerGUID(enginePlayer.objGuid);
                }
            }
        }

        /// <summary>
        /// Returns true only for an in-grid cell other than the current one; otherwise newNpcArea
        /// keeps currentNpcArea. Positions outside the grid are ignored rather than clamped to the
        /// edge.
        /// </summary>
        public bool DetectMainHeroChangeArea(Vector3 position, out NpcAreaCell newNpcArea)
        {
            int xIndex = 0;
            int zIndex = 0;
            newNpcArea = this.currentNpcArea;
            this.areaManager.GetAreaIndex(position, out xIndex, out zIndex);
            if (xIndex < 0)
            {
                return false;
            }
            if (zIndex < 0)
            {
                return false;
            }
            if (xIndex >= this.areaManager.xCount)
            {
                return false;
            }
            if (zIndex >= this.areaManager.zCount)
            {
                return false;
            }
            if (this.currentNpcArea != null && this.currentNpcArea.areaCell.xIndex == xIndex && this.currentNpcArea.areaCell.zIndex == zIndex)
            {
                return false;
            }
            newNpcArea = this.areaManager.npcCellInfos[xIndex, zIndex];
            return true;
        }

        public void OrderUpdate()
        {
            if (SceneManager.NpcFromServer)
            {
                return;
            }
            if (SceneManager.Instance.sceneType == SceneType.MMO)
            {
                return;
            }
            // Both gates read sceneConfigData; lastDetectTime starts at 0, so the time gate passes
            // once Time.time exceeds the configured spacing.
            if (Time.time - this.lastDetectTime < SceneManager.Instance.sceneConfigData.detectLocalPlayerTimeSpace)
            {
                return;
            }
            // Skips detection while the CommonUtil.SqrtDistanceNoY value between the last
            // detection position and the hero is below the configured range.
            if (CommonUtil.SqrtDistanceNoY(this.lastDetectPos, SceneManager.Instance.m_battleEngine.mainPlayerHero.LocalPosition) < SceneManager.Instance.sceneConfigData.detectLocalPlayerMainHeroRangeSqrtSpace)
            {
                return;
            }
            this.DetectNpc();
        }

        private void DetectNpc()
        {
            // Writes straight into detectNpcArea; on a false result the field is set to
            // currentNpcArea.
            if (this.DetectMainHeroChangeArea(SceneManager.Instance.m_battleEngine.mainPlayerHero.LocalPosition, out this.detectNpcArea))
            {
                // currentNpcArea is updated only after this call, so the call still receives the
                // old cell as its source.
                this.OnMainHeroChangedArea(this.currentNpcArea, this.detectNpcArea);
                this.lastDetectPos = SceneManager.Instance.m_battleEngine.mainPlayerHero.LocalPosition;
                this.lastDetectTime = Time.time;
                this.currentNpcArea = this.detectNpcArea;
            }
        }

        /// <summary>
        /// Scans the whole grid and collects every cell, the source included, within layerCount
        /// steps on both axes. layerCount 1 yields up to nine cells, fewer at the grid edge.
        /// </summary>
        public List<NpcAreaCell> GetNearNpcArea(NpcAreaCell souceNpcArea, int layerCount)
        {
            List<NpcAreaCell> nearAreas = new List<NpcAreaCell>();
            NpcAreaCell[,] npcCellInfos = this.areaManager.npcCellInfos;
            int length = npcCellInfos.GetLength(0);
            int length2 = npcCellInfos.GetLength(1);
            for (int i = 0; i < length; i++)
            {
                for (int j = 0; j < length2; j++)
                {
                    NpcAreaCell npcAreaCell = npcCellInfos[i, j];
                    if (souceNpcArea.isNearArea(npcAreaCell, layerCount))
                    {
                        nearAreas.Add(npcAreaCell);
                    }
                }
            }
            return nearAreas;
        }

        /// <summary>
        /// Draws the current cell in green, the near cells in yellow and the shown cells in cyan,
        /// and draws nothing before the first detection.
        /// </summary>
        private void OnDrawGizmos()
        {
            Gizmos.color = new Color(0f, 1f, 0f, 1f);
            if (this.currentNpcArea != null)
            {
                this.currentNpcArea.areaCell.OnDrawGizmos();
                Gizmos.color = new Color(1f, 1f, 0f, 1f);
                for (int i = 0; i < this.nearNpcAreas.Count; i++)
                {
                    this.nearNpcAreas[i].areaCell.OnDrawGizmos();
                }
                Gizmos.color = new Color(0f, 1f, 1f, 1f);
                for (int j = 0; j < this.localShowAreas.Count; j++)
                {
                    this.localShowAreas[j].areaCell.OnDrawGizmos();
                }
            }
        }
    }
}

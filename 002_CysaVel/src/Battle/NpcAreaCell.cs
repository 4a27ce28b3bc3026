/*
 * Pairs a grid cell with the NPC spawn data placed in it and the guids of the players currently
 * spawned from that data, and tests whether another cell lies in a square neighbourhood.
 */
using Battle.Engine.InputData;
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    public class NpcAreaCell
    {
        public StaticAreaCell areaCell;

        /// <summary>
        /// Added to by SceneAreaManager.InitNpcCell and read on each entry into the cell to spawn
        /// players.
        /// </summary>
        public List<InputPlayerData> npcDatas;

        public List<long> dynamicNPCPlayerGUIDs;

        public NpcAreaCell(StaticAreaCell cell)
        {
            this.areaCell = cell;
            this.npcDatas = new List<InputPlayerData>();
            this.dynamicNPCPlayerGUIDs = new List<long>();
        }

        public void ActiveNpcPlayerGUID(long guid)
        {
            this.dynamicNPCPlayerGUIDs.Add(guid);
        }

        public void ClearNpcPlayerGUID()
        {
            this.dynamicNPCPlayerGUIDs.Clear();
        }

        public void AddNpcInitData(InputPlayerData npcInputData)
        {
            this.npcDatas.Add(npcInputData);
        }

        /// <summary>
        /// Both index differences must be at most layerCount, so the neighbourhood is a square of
        /// side 2*layerCount+1; layerCount 0 matches only the same cell.
        /// </summary>
        public bool isNearArea(NpcAreaCell npcArea, int layerCount)
        {
            return Mathf.Abs(npcArea.areaCell.xIndex - this.areaCell.xIndex) <= layerCount && Mathf.Abs(npcArea.areaCell.zIndex - this.areaCell.zIndex) <= layerCount;
        }
    }
}

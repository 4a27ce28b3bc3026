/*
 * Holds the result of one collision query: the enemy and friend heroes touched, one obstacle, the
 * position `validPos`, and the layer that was hit. The layer constants are distinct bit values
 * that can be combined; -1 sets every bit and 0 sets none. Clone, ClearBattleObj and Reset all
 * bring the result fields back to empty.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle.Engine
{
    public class CollideData : BattleObject
    {
        public List<EngineHero> collideEnemyBcList = new List<EngineHero>();
        public List<EngineHero> collideFriendBcList = new List<EngineHero>();
        public EngineObstacle collideObstacles;
        public const int enemyLayer = 1;
        public const int friendLayer = 4;
        public const int obstacleLayer = 2;
        public const int sceneLayer = 0x8000;
        public const int alllayer = -1;
        public const int noneLayer = 0;

        public Vector3 validPos;
        public int collidedLayer;

        public override BattleObject Clone()
        {
            // MemberwiseClone copies the list references, so the copy gets its own new lists and
            // zeroed result fields; without this the clone and the original would share hit lists.
            CollideData data = this.MemberwiseClone() as CollideData;
            data.collideEnemyBcList = new List<EngineHero>();
            data.collideFriendBcList = new List<EngineHero>();
            data.collideObstacles = null;
            data.validPos = Vector3.zero;
            data.collidedLayer = 0;
            return data;
        }

        public override void ReadyBattleObj()
        {
            base.ReadyBattleObj();
        }

        public override void ClearBattleObj()
        {
            collideEnemyBcList.Clear();
            collideFriendBcList.Clear();
            collideObstacles = null;
            validPos = Vector3.zero;
            collidedLayer = 0;
            base.ClearBattleObj();
        }

        /// <summary>
        /// Clears the same fields as ClearBattleObj but does not call the base class clear.
        /// </summary>
        public void Reset()
        {
            collideEnemyBcList.Clear();
            collideFriendBcList.Clear();
            collideObstacles = null;
            validPos = Vector3.zero;
            collidedLayer = 0;
        }
    }
}

/*
 * Plain field holders for buff, project and room data. Only InstBuffData has a constructor that
 * fills it, copying a BuffData message field for field; the others are filled by their callers.
 */
using Battle.Engine;
using System.Collections.Generic;
using UnityEngine;
using CysaVel.PB;

namespace CysaVel
{
    public class InstBuffData
    {
        public long uid;
        public int bufferId;
        public long sourceUid;
        public long targetUid;
        public double duration;
        public int bufferLayerNum; //buffer层数

        public InstBuffData()
        {
        }

        /// <summary>
        /// Every field here is a number, so each one is copied by value, and later changes to
        /// buffData do not reach this object.
        /// </summary>
        public InstBuffData(BuffData buffData)
        {
            this.uid = buffData.uid;
            this.bufferId = buffData.bufferId;
            this.sourceUid = buffData.sourceUid;
            this.targetUid = buffData.targetUid;
            this.duration = buffData.duration;
            this.bufferLayerNum = buffData.bufferLayerNum;
        }
    }

    public class InstProjectData
    {
        public long uid;
        public int projectId;
        public long sourceUid;
        public long targetUid;
        public Vector3 initPos;
        public Vector3 targetPos;
        public Vector3 initForward;
        public int collideType;
        public InstProjectData()
        {
        }
    }

    public class InstRoomData
    {
        public long roomId;
        public int copyId;
        /// <summary>
        /// 场景ID
        /// </summary>
        public int sceneID;
        /// <summary>
        /// The three lists start empty rather than null, so callers can add heroes and obstacles
        /// straight away.
        /// </summary>
        public List<EngineHero> attacker = new List<EngineHero>();
        public List<EngineHero> defender = new List<EngineHero>();
        public List<EngineObstacle> obstacles = new List<EngineObstacle>();
        public long mainHeroGUID;
    }
}

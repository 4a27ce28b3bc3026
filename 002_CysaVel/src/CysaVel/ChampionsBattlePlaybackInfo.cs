/*
 * Holds the data needed to replay one champions battle: scene id, normal camera Z, camera position
 * and angle, both players' info, the playback entries, the winner id and the battle time.
 * SetChampionsPlaybackInfo fills all of these from one SCChampionsPlayback message. The input
 * player data for each side is built separately by SetActPlayerHerosData and SetDefPlayerHerosData
 * through DataUtil, using the RandomUtil passed in. Those two lists stay null until their setter
 * has been called.
 */
using UnityEngine;


using Battle;
using Battle.Engine;
using InputData = Battle.Engine.InputData;
using System.Collections.Generic;


namespace CysaVel
{
    public class ChampionsBattlePlaybackInfo
    {
        private int m_sceneId;
        private float m_normalCameraPositionZ;
        private Vector3 m_cameraPos;
        private Vector3 m_cameraAngle;
        private PB.ChampionsPlaybackPlayerInfo m_atkPlayerInfo;
        private PB.ChampionsPlaybackPlayerInfo m_defPlayerInfo;

        private List<PB.ChampionsPlaybackInfo> m_championsPlaybackInfos;
        private List<InputData.InputPlayerData> m_actPlayerData;
        private List<InputData.InputPlayerData> m_defPlayerData;
        private long m_winPlayerId;
        private int m_battleTime;

        public int SceneId
        {
            get{ return m_sceneId;}
        }

        public float NormalCameraPositionZ
        {
            get { return m_normalCameraPositionZ; }
        }

        /// <summary>
        /// Looked up in the scene table on every read from the stored scene id; nothing is cached.
        /// </summary>
        public DictScene.Model SceneModel
        {
            get 
            {
                DictScene.Model model = DictDataManager.Instance.dictScene.GetModel(m_sceneId);
                return model;
            }
        }
        public Vector3 CameraPos
        {
            get
            {
                return m_cameraPos;
            }
        }

        public Vector3 CameraAngle
        {
            get
            {
                return m_cameraAngle;
            }
        }

        public PB.ChampionsPlaybackPlayerInfo AtkPlayerInfo
        {
            get
            {
                return m_atkPlayerInfo;
            }
        }

        public PB.ChampionsPlaybackPlayerInfo DefPlayerInfo
        {
            get
            {
                return m_defPlayerInfo;
            }
        }
        public List<PB.ChampionsPlaybackInfo> ChampionsPlaybackInfos
        {
            get
            {
                return m_championsPlaybackInfos;
            }

        }
        public List<InputData.InputPlayerData> ActPlayerData      
        {
            get
            {
                return m_actPlayerData;
            }
        }
        public List<InputData.InputPlayerData> DefPlayerData
        {
            get
            {
                return m_defPlayerData;
            }
        }
        public long WinPlayerId
        {
            get
            {
                return m_winPlayerId;
            }
        }
        public int BattleTime
        {
            get
            {
                return m_battleTime;
            }
        }
        
        public void SetChampionsPlaybackInfo(PB.SCChampionsPlayback championsPlaybackInfo)
        {
            m_sceneId = championsPlaybackInfo.sceneId;
            m_normalCameraPositionZ = championsPlaybackInfo.normalCameraPositionZ;
            // Converts the message's vector fields component by component into Unity Vector3
            // values, so cameraPos and cameraAngle must be present in the message.
            m_cameraPos = new Vector3(championsPlaybackInfo.cameraPos.vecX,championsPlaybackInfo.cameraPos.vecY,championsPlaybackInfo.cameraPos.vecZ);
            m_cameraAngle = new Vector3(championsPlaybackInfo.cameraAngle.vecX,championsPlaybackInfo.cameraAngle.vecY,championsPlaybackInfo.cameraAngle.vecZ);
            m_atkPlayerInfo = championsPlaybackInfo.atkPlayerInfo;
            m_defPlayerInfo = championsPlaybackInfo.defPlayerInfo;
            // Keeps a reference to the message's own list, so later changes to that list show up
            // here.
            m_championsPlaybackInfos = championsPlaybackInfo.playbackInfos;
            // The winner id comes from the message's playerId field.
            m_winPlayerId = championsPlaybackInfo.playerId;
            m_battleTime = championsPlaybackInfo.battleTime;
            
        }
        /// <summary>
        /// Builds the attacking side's input data; the true flag passed to DataUtil marks the
        /// attacker, while the defending setter passes false.
        /// </summary>
        public void SetActPlayerHerosData(PB.ChampionsPlaybackPlayerInfo playerDatas,RandomUtil random)
        {
            m_actPlayerData = DataUtil.GetChampionsInputPlayerData(playerDatas,random,true);
        }
        public void SetDefPlayerHerosData(PB.ChampionsPlaybackPlayerInfo playerDatas,RandomUtil random)
        {
            m_defPlayerData = DataUtil.GetChampionsInputPlayerData(playerDatas, random, false);
        }
    }  
}

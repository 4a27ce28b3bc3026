/*
 * Carries the setup and outcome of one break-through battle: attacker and defender input data, the
 * random seed, the copy id, and the win, star and time results. The attacker and defender lists
 * stay null until their Init methods run, and each Init method replaces its list rather than
 * adding to it. The scene, obstacle and position properties look up the current level through
 * BreakThroughManager.Instance.CurInfo.CurLevel and read the level table again on every access.
 * CopyId must be set before InitAttactedPlayer or InitAttactedMonster runs, because both load data
 * keyed by it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CysaVel;
using CysaVel.UI;
using CysaVel.PB;
using Battle;
using Battle.Engine;
using Battle.Engine.InputData;

namespace CysaVel
{
    public class BreakThroughBattleInfo
    {
        long m_selectId;
        int m_copyId;
        bool m_isWin;
        int m_star;
        int m_battleCostTime;
        bool m_isbattlePlayer;

        /// <summary>
        /// Filled only by InitAttactPlayer.
        /// </summary>
        List<InputPlayerData> m_AttactPlayerData;
        /// <summary>
        /// Filled by InitAttactedPlayer or InitAttactedMonster, whichever ran last.
        /// </summary>
        List<InputPlayerData> m_AttactedPlayerData;

        long m_rondSeed;

        internal List<BreakThroughEnemyInfo> enemyPlayerInfo;
        internal PlayerFightingObj attackPlayerInfo;
        internal List<CopyMonster> copyPlayerInfo;

        public bool IsCheckBattle { get; set; }

        public bool IsBattlePlayer
        {
            get { return m_isbattlePlayer; }
            set { m_isbattlePlayer = value; }
        }

        public long RandSeed
        {
            get { return m_rondSeed; }
            set { m_rondSeed = value; }
        }

        public List<InputPlayerData> AttactPlayers
        {
            get { return m_AttactPlayerData; }
        }

        public List<InputPlayerData> AttactedPlayers
        {
            get { return m_AttactedPlayerData; }
        }

        public long SelectId
        {
            get { return m_selectId; }
            set { m_selectId = value; }
        }

        public int CopyId
        {
            get { return m_copyId; }
            set { m_copyId = value; }
        }

        public bool IsWin
        {
            get { return m_isWin; }
            set { m_isWin = value; }
        }

        public int Star
        {
            get { return m_star; }
            set { m_star = value; }
        }

        public int BattleCostTime
        {
            get { return m_battleCostTime; }
            set { m_battleCostTime = value; }
        }

        public DictScene.Model BreakBattleScene
        {
            get 
            {
                // Needs a current level to be set; the level number then picks the scene id from
                // the level table.
                int level = BreakThroughManager.Instance.CurInfo.CurLevel.Level;
                int sceneId = DictDataManager.Instance.dictBreakThroughLevel.Dict[level].sceneid;
                return DictDataManager.Instance.dictScene.GetModel(sceneId);
            }
        }

        public List<DictCopyObstacle.Model> BreakBattleObs
        {
            get
            {
                // Builds a new list on each read, in the order of the level's obsids, so a
                // repeated id gives a repeated obstacle.
                List<DictCopyObstacle.Model> obsModels = new List<DictCopyObstacle.Model>();
                int level = BreakThroughManager.Instance.CurInfo.CurLevel.Level;

                DictBreakThroughLevel.Model breakThroughLevelModel = DictDataManager.Instance.dictBreakThroughLevel.Dict[level];

                foreach (int id in breakThroughLevelModel.obsids)
                {
                    DictCopyObstacle.Model model = DictDataManager.Instance.dictCopyObstacle.Dict[id];
                    obsModels.Add(model);
                }
                return obsModels;
            }
        }

        public List<int> BreakBattleMyHeroPosIds
        {
            get
            {
                int level = BreakThroughManager.Instance.CurInfo.CurLevel.Level;
                // Copies the table's list, so callers can change the result without changing the
                // level data.
                List<int> posIds = new List<int>(DictDataManager.Instance.dictBreakThroughLevel.Dict[level].myPosIds);

                return posIds;
            }
        }

        public List<int> BreakBattleEnemyPosId
        {
            get
            {
                int level = BreakThroughManager.Instance.CurInfo.CurLevel.Level;
                // Copied for the same reason as the hero positions.
                List<int> pdsIds = new List<int>(DictDataManager.Instance.dictBreakThroughLevel.Dict[level].monsterPosIds);
                return pdsIds;
            }
        }

        public void InitAttactPlayer(PlayerFightingObj p, RandomUtil ut)
        {
            // DataUtil builds the attacker entries from the fighting object, using the given
            // random source.
            m_AttactPlayerData = DataUtil.GetBreakInputPlayerData(p, ut);
        }

        public void InitAttactedPlayer(List<BreakThroughEnemyInfo> es, RandomUtil ut)
        {
            // Loads the copy enemy data for m_copyId before DataUtil builds the enemy entries.
            DictCopyEnemyManager.Instance.Load(m_copyId.ToString(), null, true);
            m_AttactedPlayerData = DataUtil.GetBreakEnemyPlayerData(es, ut);
        }

        /// <summary>
        /// Replaces any earlier defender list rather than adding to it; an empty monster list gives
        /// an empty defender list.
        /// The copy's attribute table is loaded first, as the monsters' stats are read from it.
        /// </summary>
        public void InitAttactedMonster(List<CopyMonster> c)
        { 
            m_AttactedPlayerData = new List<InputPlayerData>();
            DictCommonAttributeManager.Instance.Load("copy_enemy_" + m_copyId.ToString(), null, false);

            foreach (CopyMonster mon in c)
            {
               m_AttactedPlayerData.Add(DataUtil.GetBreakMonsterData(mon));
            }
        }
    }
}

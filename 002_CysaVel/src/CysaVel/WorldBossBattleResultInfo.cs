/*
 * Holds the outcome of one world boss fight: whether the boss died, the last attacker's name, and
 * a damage ranking copied from server items. From these it derives the player's participation and
 * rank rewards using dictionary tables. InitData must run before RankPlayers or GetRankReward are
 * used, because the ranking list starts null.
 */
using System.Collections.Generic;
using CysaVel.PB;

namespace CysaVel
{
    /// <summary>
    /// 世界BOSS战斗结算数据  
    /// </summary>
    public class WorldBossBattleResultInfo
    {
        List<WorldBossPlayerSimpleInfo> m_RankPlayers;
        bool m_IsKill;
        string m_KillerName = string.Empty;//击杀者姓名

        public WorldBossBattleResultInfo()
        {
        }

        public List<WorldBossPlayerSimpleInfo> RankPlayers
        {
            get
            {
                return m_RankPlayers;
            }
        }

        public bool IsKill
        {
            get
            {
                return m_IsKill;
            }
        }

        public string KillerName
        {
            get
            {
                return m_KillerName;
            }
        }

        public void InitData(string laskAttackPlayerName, List<playerHurtRankItem> playerRanks, bool isKill)
        {
            m_IsKill = isKill;
            // The last attacker's name is stored as the killer name, whatever isKill says.
            m_KillerName = laskAttackPlayerName;

            // Each call builds a new list in server order, so any earlier ranking is dropped.
            m_RankPlayers = new List<WorldBossPlayerSimpleInfo>();
            foreach (playerHurtRankItem item in playerRanks)
            {
                WorldBossPlayerSimpleInfo info = new WorldBossPlayerSimpleInfo();
                info.InitData(item);
                m_RankPlayers.Add(info);
            }
        }

        /// <summary>
        /// 获得参与世界BOSS战役的奖励
        /// </summary>
        public List<Reward> GetJoinRewards()
        {
            List<Reward> rewardList = new List<Reward>();
            List<int> rewardIdList = new List<int>();

            // Uses only the first row, in enumeration order, whose level range contains the
            // player's level. For example, a level-35 player matches a 30-39 row, and the loop
            // stops there.
            foreach (DictWorldBossBaseReward.Model model in DictDataManager.Instance.dictWorldBossBaseReward.Dict.Values)
            {
                if (UserManager.Instance.CurPlayer.Level >= model.minLevel && UserManager.Instance.CurPlayer.Level <= model.maxLevel)
                {
                    foreach (int rewardId in model.jionRewards)
                    {
                        rewardIdList.Add(rewardId);
                    }
                    break;
                }
            }

            foreach (int rewardId in rewardIdList)
            {
                // Reward ids are looked up with the dictionary indexer, so every id a row lists
                // must exist in the reward table.
                DictWorldBossReward.Model rewardModel = DictDataManager.Instance.dictWorldBossReward.Dict[rewardId];
                Reward item = new Reward(rewardModel.rewardClassId, rewardModel.rewardObjId, rewardModel.rewardValNum);
                rewardList.Add(item);

            }
            return rewardList;
        }


        /// <summary>
        /// 获得世界BOSSpk排行榜奖励
        /// </summary>
        public List<Reward> GetRankReward()
        {
            List<Reward> rewardList = new List<Reward>();
            List<int> rewardIdList = new List<int>();

            foreach (DictWorldBossRankReward.Model model in DictDataManager.Instance.dictWorldBossRankReward.Dict.Values)
            {
                // A row matches on kill state, with isKill 1 meaning killed, and on the rank of
                // the ranking list's first entry. For example, a killed boss with rank 4 picks a
                // killed row whose range covers 4. The list must not be empty.
                if ((m_IsKill == (model.isKill == 1 ? true : false)) && m_RankPlayers[0].rank >= model.minRank && m_RankPlayers[0].rank <= model.maxRank)
                {
                    foreach (int rewardId in model.rankRewards)
                    {
                        rewardIdList.Add(rewardId);
                    }
                    break;
                }
            }

            foreach (int rewardId in rewardIdList)
            {
                DictWorldBossReward.Model rewardModel = DictDataManager.Instance.dictWorldBossReward.Dict[rewardId];
                Reward item = new Reward(rewardModel.rewardClassId, rewardModel.rewardObjId, rewardModel.rewardValNum);
                rewardList.Add(item);

            }
            return rewardList;
        }
    }
}

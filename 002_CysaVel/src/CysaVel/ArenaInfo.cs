/*
 * Holds the client-side arena state: the player's rank, the listed opponents, the ids already
 * worshipped, attack counts, the attack cooldown end time, and daily counters for buying attacks,
 * resetting the cooldown and refreshing opponents. InitData fills all of it from the enter-arena
 * message and must run before the queries, because the opponent list and worship set stay null
 * until then. The Update methods replace single pieces from later server replies. The query
 * methods combine this state with config, VIP and goods lookups to give limits and ruby prices,
 * and each daily counter picks the price from a config array.
 */
using System.Collections.Generic;
using CysaVel.UI;
using CysaVel.PB;

namespace CysaVel
{
    public class ArenaInfo
    {
        private int m_curRank;                              //自己当前排名
        private List<ArenaPlayer> m_showPlayers;

        /// <summary>
        /// Held as a set, so duplicate ids from the server collapse and Count matches the number of
        /// distinct players worshipped.
        /// </summary>
        private HashSet<long> m_worships;

        private int m_totalAttackNum;
        private int m_leftAttackNum;
        private int m_buyAttackNumDayCount;                 //当前已购买次数
        /// <summary>
        /// Compared directly with ServerTimerTool.ServerUtcNow, so it uses the same unit. Zero
        /// means no cooldown is pending.
        /// </summary>
        private long m_cdEndTime;                           //CD结束时间
        private int m_resetCdDayCount;                      //当前已重置CD次数
        private int m_refreshPlayersDayCount;               //当前已刷新显示玩家次数

        private string m_slogan;

        private ArenaBattleInfo m_ArenaBattleInfo;

        private bool m_isCanGetRankReward;                  //当前排名是否可领取 未来一天排名奖励
        private bool m_isCanGetPointReward;                 //当前我的积分是否可领取 未来一天积分奖励

        #region get prop
        public int CurRank
        {
            get { return m_curRank; }
        }

        public int ArenaFightPower
        {
            // Read live from the current player instead of being cached here, so it always follows
            // the player object.
            get { return UserManager.Instance.CurPlayer.AreanFightPower; }
        }

        public List<ArenaPlayer> ShowPlayers
        {
            get { return m_showPlayers; }
        }

        public int TotalCanAttackNum
        {
            get { return m_totalAttackNum; }
        }

        public int LeftAttackNum
        {
            get { return m_leftAttackNum; }
        }

        public string Slogan
        {
            get { return m_slogan; }
        }

        public int BuyAttackNumDayCount
        {
            get { return m_buyAttackNumDayCount; }
        }

        public bool IsCanGetRankReward
        {
            get { return m_isCanGetRankReward; }
        }

        public bool IsCanGetPointReward
        {
            get { return m_isCanGetPointReward; }
        }

        public ArenaBattleInfo BattleInfo
        {
            get { return m_ArenaBattleInfo; }
            set { m_ArenaBattleInfo = value; }
        }
        #endregion

        /// <summary>
        /// The two dictionaries are compared by reference, so a different dictionary with identical
        /// entries still returns false.
        /// </summary>
        public bool IsSameArenaTeam(Dictionary<int, int> t)
        {
            Dictionary<int, int> s = UserManager.Instance.CurPlayer.Team.ArenaTeam;
            if (t == s) return true;

            return false;
        }

        public bool IsHaveWorship(long playerId)
        {
            return m_worships.Contains(playerId);
        }

        public bool IsReachWorshipMaxCount()
        {
            // With a configured maximum of 5, five worships return true, and so would any larger
            // count.
            return m_worships.Count >= GetWorshipMaxCount();
        }

        public int GetWorshipMaxCount()
        {
            return ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.ArenaWorshipNum);
        }

        public int GetLeftWorshipCount()
        {
            // A set larger than the configured maximum gives a negative result.
            return GetWorshipMaxCount() - m_worships.Count;
        }

        public bool IsReachBuyAttackNumMaxCount()
        {
            return m_buyAttackNumDayCount >= GetBuyAttackNumMaxCount();
        }

        public int GetBuyAttackNumMaxCount()
        {
            return VipManager.Instance.GetVipRight_IntValue(DictVipRightEnum.BuyArenaCount, -1);
        }

        public static int GetBuyAttactNumGoodsNum()
        {
            int result = 0;

            result = GoodsManager.Instance.GetGoodsNum(30005);

            return result;
        }

        public int GetBuyAttackNumCostRuby()
        {
            // The price depends on how many attacks were already bought today. With values {10,
            // 20, 50}, a count of 1 costs 20, and counts of 2 or more all cost 50. An empty array
            // makes the fallback index -1, and the access throws.
            int[] values = ConfigManager.Instance.DictConfigValueToArrayInt(DictCommonConfigEnum.BuyArenaTimesCost);
            if (m_buyAttackNumDayCount < values.Length)
            {
                return values[m_buyAttackNumDayCount];
            }

            return values[values.Length - 1];
        }

        public bool IsAttackCdEnd()
        {
            // A zero end time, as set after a cooldown reset, counts as already ended even before
            // any time check.
            if ((m_cdEndTime == 0) || (ServerTimerTool.ServerUtcNow >= m_cdEndTime)) return true;

            return false;
        }

        public long GetAttackCdLeftTime()
        {
            // The difference is divided by 1000. For example, an end of 125000 with now at 5000
            // gives 120. After expiry the result is negative.
            return (m_cdEndTime - ServerTimerTool.ServerUtcNow) / 1000;
        }

        public string GetAttackCdLeftTimeDesc()
        {
            // The seconds are narrowed to int before they are formatted.
            return UICommon.DivisionTimeDescFormat_Minute((int)GetAttackCdLeftTime(), ":");
        }

        public int GetResetAttackCdCostRuby()
        {
            // Uses the same pattern as the buy-attack price, indexed here by today's cooldown
            // resets.
            int[] values = ConfigManager.Instance.DictConfigValueToArrayInt(DictCommonConfigEnum.ArenaResetCDCostRuby);
            if (m_resetCdDayCount < values.Length)
            {
                return values[m_resetCdDayCount];
            }

            return values[values.Length - 1];
        }

        public int GetRefreshPlayersCostRuby()
        {
            // Uses the same pattern again, indexed by today's opponent refreshes.
            int[] values = ConfigManager.Instance.DictConfigValueToArrayInt(DictCommonConfigEnum.ChangeArenaEnemyCostRuby);
            if (m_refreshPlayersDayCount < values.Length)
            {
                return values[m_refreshPlayersDayCount];
            }

            return values[values.Length - 1];
        }

        public ArenaPlayer GetArenaPlayer(long playerId)
        {
            // A linear search that returns the first opponent with a matching id, or null if the
            // player is not shown.
            for (int i = 0; i < m_showPlayers.Count; i++)
            {
                if (m_showPlayers[i].Uid == playerId)
                {
                    return m_showPlayers[i];
                }
            }
            return null;
        }

        public static int GetAttackTenRankNeedRank()
        {
            return ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.ArenaCanAttackTenRankNeedRank);
        }

        /// <summary>
        /// Each call builds new list and set objects. A list taken earlier from ShowPlayers keeps
        /// the old opponents. The arena team is also pushed into the current player here.
        /// </summary>
        public void InitData(SCEnterArena msg)
        {
            m_curRank = msg.rankNum;
            m_showPlayers = GenerateArenaPlayerInfos(msg.playerInfos);
            m_worships = GenerateWorships(msg.worshipList);
            m_totalAttackNum = msg.totalAttackNum;
            m_leftAttackNum = msg.leftAttackNum;
            m_buyAttackNumDayCount = msg.buyAttackNumCount;
            m_cdEndTime = msg.cdEndTime;
            m_resetCdDayCount = msg.resetCdCount;
            m_refreshPlayersDayCount = msg.changeEnemyCount;
            m_slogan = msg.slogan;
            m_isCanGetPointReward = msg.isCanGetDayPointReward;
            m_isCanGetRankReward = msg.isCanGetTopReward;
            UserManager.Instance.CurPlayer.UpdateArenaTeam(msg.team);
        }

        public void UpdateCurRank(int curRank)
        {
            m_curRank = curRank;
        }

        public void UpdatePlayers(List<ArenaPlayerInfo> playerInfos)
        {
            m_showPlayers = GenerateArenaPlayerInfos(playerInfos);
        }

        public void UpdateAttackNum(int leftAttackNum, int buyAttackNumCount)
        {
            m_leftAttackNum = leftAttackNum;
            m_buyAttackNumDayCount = buyAttackNumCount;
        }

        public void UpdateResetAttackCD(int resetAttackCDCount)
        {
            // Clearing the end time makes IsAttackCdEnd true at once. The new count moves the next
            // reset price along the config array.
            m_cdEndTime = 0;
            m_resetCdDayCount = resetAttackCDCount;
        }

        public void UpdateRefreshPlayersCount(int refreshPlayersCount)
        {
            m_refreshPlayersDayCount = refreshPlayersCount;
        }

        public void UpdateSlogan(string slogan)
        {
            m_slogan = slogan;
        }

        public void UpdateWorships(List<long> worships)
        {
            m_worships = GenerateWorships(worships);
        }

        /// <summary>
        /// Updates that name a player outside the shown list are dropped.
        /// </summary>
        public void UpdateArenaPlayerWorshipNum(long playerId, int worshipSumCount)
        {
            ArenaPlayer ap = GetArenaPlayer(playerId);
            if (ap != null)
            {
                ap.UpdateWorshipSumCount(worshipSumCount);
            }
        }

        /// <summary>
        /// Wraps each server record in a new ArenaPlayer and keeps the server's order. A null list
        /// throws.
        /// </summary>
        public static List<ArenaPlayer> GenerateArenaPlayerInfos(List<ArenaPlayerInfo> playerInfos)
        {
            List<ArenaPlayer> players = new List<ArenaPlayer>();
            for (int i = 0; i < playerInfos.Count; i++)
            {
                ArenaPlayer player = new ArenaPlayer();
                player.InitData(playerInfos[i]);
                players.Add(player);
            }

            return players;
        }

        /// <summary>
        /// Copies the ids into a set, so repeated ids are kept once.
        /// </summary>
        public static HashSet<long> GenerateWorships(List<long> worships)
        {
            HashSet<long> ids = new HashSet<long>();
            for (int i = 0; i < worships.Count; i++)
            {
                ids.Add(worships[i]);
            }

            return ids;
        }
    }
}

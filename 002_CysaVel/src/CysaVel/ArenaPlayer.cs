/*
 * Holds a read-only snapshot of one arena player, built from a server PB.ArenaPlayerInfo message.
 * InitData takes most fields from the nested arenaSimpleInfo, and the slogan and worship count
 * from the outer message. It asks HeroManager to build the hero dictionary from the hero list plus
 * heroExc. Every property returns its field as is, so all of them read 0 or null until InitData
 * has run, and afterwards only the worship count changes, through UpdateWorshipSumCount.
 */
using System.Collections.Generic;

namespace CysaVel
{
    public class ArenaPlayer
    {
        protected long m_uid;
        protected string m_name;
        protected int m_captainHeroId;
        protected int m_fight_power;
        protected string m_union_name;
        protected int m_level;
        protected int m_areanRank;
        /// <summary>
        /// Built by HeroManager.GenerateHeros in InitData; the Heros property returns this same
        /// dictionary, so a caller that changes it changes this player's heroes.
        /// </summary>
        protected Dictionary<int, Hero> m_hero_dict;
        private string m_slogan;
        private int m_worshipSumCount;
        private int m_severId;
        private int m_arenaId;

        #region Query
        public int Serverid
        {
            get { return m_severId; }
        }

        public int Arenaid
        {
            get { return m_arenaId; }
        }

        public long Uid
        {
            get { return m_uid; }
        }

        public string Name
        {
            get { return m_name; }
        }

        public int Level
        {
            get { return m_level; }
        }

        public Dictionary<int, Hero> Heros
        {
            get { return m_hero_dict; }
        }

        public int CurArenaRank
        {
            get { return m_areanRank; }
        }

        public int ArenaFightPower
        {
            get { return m_fight_power; }
        }

        public int CaptainHeroId
        {
            get { return m_captainHeroId; }
        }

        public string UnionName
        {
            get { return m_union_name; }
        }

        public string Slogan
        {
            get { return m_slogan; }
        }

        public int WorshipSumCount
        {
            get { return m_worshipSumCount; }
        }
        #endregion

        #region Public
        /// <summary>
        /// Overwrites every field, including a freshly generated hero dictionary, so a second call
        /// fully replaces the earlier snapshot; arenaSimpleInfo must be present because most reads
        /// go through it.
        /// </summary>
        public void InitData(PB.ArenaPlayerInfo arenaPlayerInfo)
        {
            m_uid = arenaPlayerInfo.arenaSimpleInfo.playerId;
            m_name = arenaPlayerInfo.arenaSimpleInfo.nickName;
            m_level = arenaPlayerInfo.arenaSimpleInfo.level;
            m_captainHeroId = arenaPlayerInfo.arenaSimpleInfo.captainHeroId;
            m_fight_power = arenaPlayerInfo.arenaSimpleInfo.fightPower;
            m_union_name = arenaPlayerInfo.arenaSimpleInfo.unionName;
            m_areanRank = arenaPlayerInfo.arenaSimpleInfo.areanRank;

            m_hero_dict = HeroManager.Instance.GenerateHeros(arenaPlayerInfo.arenaSimpleInfo.heros, arenaPlayerInfo.arenaSimpleInfo.heroExc);
            m_slogan = arenaPlayerInfo.slogan;
            m_worshipSumCount = arenaPlayerInfo.worshipSumCount;
            m_severId = arenaPlayerInfo.arenaSimpleInfo.serverId;
            m_arenaId = arenaPlayerInfo.arenaSimpleInfo.arenaId;
        }

        /// <summary>
        /// Replaces the count rather than adding to it, so callers pass the new total.
        /// </summary>
        public void UpdateWorshipSumCount(int worshipSumCount)
        {
            m_worshipSumCount = worshipSumCount;
        }
        #endregion
    }
}

/*
 * Holds a player's team layout: a captain hero id for the idle (MMO) scene and two teams that map
 * role type to hero id. InitData and the Update methods rebuild each dictionary from a BattleHero
 * list rather than editing it in place. Code holding an earlier FubenTeam or ArenaTeam reference
 * therefore keeps the old contents. IsTeamSame compares two such mappings entry by entry.
 */
using CysaVel.PB;
using UnityEngine;
using System.Collections.Generic;
using System;

namespace CysaVel
{
    public class TeamInfo
    {
        //最大队伍组数
        public static readonly int SuiteMaxNum = 3;
        //队长角色游戏中的位置 = 0
        public static readonly int CaptainIndex = 0;
        //最后一个角色游戏中的位置 = 2
        public static readonly int ViceCaptainIndex = 2;

        /// <summary>
        /// The value returned by MMOCaptainHeroId. Only InitData and UpdateMMOCaptainHeroId set it.
        /// </summary>
        private int m_mmoCaptainHeroId;//挂机场景队长

        private Dictionary<int, int> m_fubenTeamDict;//副本队伍，key为RoleType，v为HeroId
        private Dictionary<int, int> m_arenaTeamDict;//竞技队伍

        public int MMOCaptainHeroId
        {
            get
            {
                return m_mmoCaptainHeroId;
            }
        }
        public Dictionary<int, int> FubenTeam
        {
            get
            {
                return m_fubenTeamDict;
            }
        }
        public Dictionary<int, int> ArenaTeam
        {
            get
            {
                return m_arenaTeamDict;
            }
        }

        public void InitData(int mmoCaptainHeroId, List<BattleHero> fubenTeam, List<BattleHero> arenaTeam)
        {
            m_mmoCaptainHeroId = mmoCaptainHeroId;

            // The new dictionary is assigned before the loop. Dictionary.Add throws
            // ArgumentException on a repeated roleType, so two heroes with the same role type
            // leave the field holding a partly filled team.
            m_fubenTeamDict = new Dictionary<int, int>();
            foreach (BattleHero addHero in fubenTeam)
            {
                m_fubenTeamDict.Add(addHero.roleType, addHero.heroId);
            }

            m_arenaTeamDict = new Dictionary<int, int>();
            foreach (BattleHero addHero in arenaTeam)
            {
                m_arenaTeamDict.Add(addHero.roleType, addHero.heroId);
            }
        }

        public void UpdateMMOCaptainHeroId(int mmoCaptainHeroId)
        {
            m_mmoCaptainHeroId = mmoCaptainHeroId;
        }
        /// <summary>
        /// Replaces the whole Fuben team, and the Add call throws on a duplicate roleType just as
        /// in InitData. An empty list leaves an empty, non-null dictionary.
        /// </summary>
        public void UpdateFubenTeam(List<BattleHero> fubenTeam)
        {
            m_fubenTeamDict = new Dictionary<int, int>();
            foreach (BattleHero addHero in fubenTeam)
            {
                m_fubenTeamDict.Add(addHero.roleType, addHero.heroId);
            }
        }
        /// <summary>
        /// Rebuilds the arena team under the same rules as UpdateFubenTeam.
        /// </summary>
        public void UpdateArenaTeam(List<BattleHero> arenaTeam)
        {
            m_arenaTeamDict = new Dictionary<int, int>();
            foreach (BattleHero addHero in arenaTeam)
            {
                m_arenaTeamDict.Add(addHero.roleType, addHero.heroId);
            }
        }

        /// <summary>
        /// A null on either side counts as different. Otherwise both teams must have the same size
        /// and the same hero id under every role type. For example, {1:10, 2:11} and {2:11, 1:10}
        /// are equal, while {1:10} and {1:12} are not.
        /// </summary>
        public static bool IsTeamSame(Dictionary<int, int> team1, Dictionary<int, int> team2)
        {
            if (team1 == null || team2 == null)
            {
                return false;
            }
            // Checking the count first means that matching every key of team1 inside team2 proves
            // the two key sets are identical.
            if (team1.Count != team2.Count)
            {
                return false;
            }
            foreach (int typeId in team1.Keys)
            {
                if (!team2.ContainsKey(typeId))
                {
                    return false;
                }
                if (team1[typeId] != team2[typeId])
                {
                    return false;
                }
            }
            return true;
        }
    }
}

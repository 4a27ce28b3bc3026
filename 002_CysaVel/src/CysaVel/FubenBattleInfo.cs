/*
 * Holds the state of one battle in a copy: its targets, the drops grouped by enemy, the win flag,
 * the hero lists from before and after the fight, and the star count. Callers set the targets
 * first. They then pass the condition results to SetTargetResult, which marks each target and
 * recounts StarNum. ParseDrops or DropDict fills the drop dictionary, and Rewards merges it into
 * one list of rewards. MaxDamage reads the attacker and defender heroes from SceneManager's room
 * data and caches the highest damage. The static helpers build hero lists from the current
 * player's team.
 */
using UnityEngine;
using System.Collections.Generic;

using CysaVel.PB;
using Battle.Engine;

namespace CysaVel
{
    public class FubenBattleInfo
    {
        private int m_copyId;
        private long m_seed;

        /// <summary>
        /// Filled through the Targets setter, which stores what each given target's Clone returns
        /// rather than the caller's objects, so SetTargetResult marks only this instance's targets.
        /// </summary>
        private List<FubenTarget> m_targets = new List<FubenTarget>();
        /// <summary>
        /// Stays null until ParseDrops gets a non-null list or DropDict is assigned, and Rewards
        /// must not be read before then because it enumerates Values.
        /// </summary>
        private Dictionary<int, List<FubenDropItem>> m_fubenDrops;
        /// <summary>
        /// Defaults to true, so a battle counts as won unless IsWin is set to false.
        /// </summary>
        private bool m_bWin = true;
        private List<Hero> m_preHeros;
        private List<Hero> m_endHeros;
        /// <summary>
        /// Recomputed by SetTargetResult as the number of finished targets, and can also be set
        /// directly through StarNum.
        /// </summary>
        private int m_star;
        private bool isExcrese ;
        private int excreseHeroID = 1;
        /// <summary>
        /// Caches the result of MaxDamage, with 0 meaning not yet computed.
        /// </summary>
        private double m_MaxDamage;
        public FubenBattleInfo(int copyId)
        {
            m_copyId = copyId;
            m_MaxDamage = 0;
        }
        public bool IsExcrese
        {
            get
            {
                return  isExcrese;
            }
            set
            {
                isExcrese = value;
            }
        }
        public int ExcreseHeroID
        {
            get
            {
                return excreseHeroID;
            }
            set
            {
                excreseHeroID = value;
            }
        }
        /// <summary>
        /// Replaces the whole dictionary, grouping items by fubenEnemyId in input order. For
        /// example, entries for enemies 5, 5 and 7 give {5: [a, b], 7: [c]}. A null list leaves the
        /// existing dictionary untouched.
        /// </summary>
        public void ParseDrops(List<FubenDropInfo> fubenDropInfo)
        {
            if (fubenDropInfo != null)
            {
                m_fubenDrops = new Dictionary<int, List<FubenDropItem>>();
                foreach (FubenDropInfo info in fubenDropInfo)
                {
                    if (!m_fubenDrops.ContainsKey(info.fubenEnemyId))
                    {
                        m_fubenDrops.Add(info.fubenEnemyId, new List<FubenDropItem>());
                    }
                    FubenDropItem item = new FubenDropItem(info);
                    m_fubenDrops[info.fubenEnemyId].Add(item);
                }
            }
        }
        public bool IsCheckBattle { get; set; }
        public int CopyId
        {
            get { return m_copyId; }
            set { m_copyId = value; }
        }
        public long BattleSeed
        {
            get { return m_seed; }
            set { m_seed = value; }
        }
        public string Seed { get; set; }
        public Dictionary<int, List<FubenDropItem>> DropDict
        {
            get
            {
                return m_fubenDrops;
            }

            set
            {
                m_fubenDrops = value;
            }
        }
        public List<Reward> Rewards
        {
            get
            {
                // Builds a new list on every read and merges items that IsSame reports as
                // matching. For example, two matching items with Num 3 and 2 become one Reward
                // with Num 5.
                List<Reward> rewards = new List<Reward>();
                foreach (List<FubenDropItem> items in m_fubenDrops.Values)
                {
                    foreach (FubenDropItem item in items)
                    {
                        int index = 0;
                        for (; index < rewards.Count; index++)
                        {
                            if (rewards[index].IsSame(item))
                            {
                                rewards[index].Num += item.Num;
                                break;
                            }
                        }
                        // The index reaches rewards.Count only when the search ended without a
                        // match, so the item starts a new Reward.
                        if (index >= rewards.Count)
                        {
                            Reward reward = new Reward(item.ClassId, item.ObjId, item.Num);
                            rewards.Add(reward);
                        }
                    }
                }
                return rewards;
            }
        }
        public bool IsWin
        {
            get { return m_bWin; }
            set { m_bWin = value; }
        }
        public List<FubenTarget> Targets
        {
            get
            {
                return m_targets;
            }
            set
            {
                // The old list is discarded, and the value must not be null because it is
                // enumerated.
                m_targets = new List<FubenTarget>();
                List<FubenTarget> tmpTargets = value;
                foreach (FubenTarget target in tmpTargets)
                {
                    FubenTarget newTarget = target.Clone();
                    m_targets.Add(newTarget);
                }
            }
        }
        public int StarNum
        {
            get
            {
                return m_star;
            }
            set
            {
                m_star = value;
            }
        }
        public List<Hero> PreHeros
        {
            get
            {
                return m_preHeros;
            }
            set
            {
                m_preHeros = value;
            }
        }
        /// <summary>
        /// Returns a new list that holds the room's attacker heroes themselves, so changing the
        /// list does not change the room data.
        /// </summary>
        public List<EngineHero> MyPlayerInfo()
        {
            List<EngineHero> clone_list = new List<EngineHero>();
            foreach (EngineHero h in SceneManager.Instance.m_roomData.attacker)
            {
                clone_list.Add(h);
            }
            return clone_list;
        }
        public List<Hero> EndHeros
        {
            get
            {
                return m_endHeros;
            }
            set
            {
                m_endHeros = value;
            }
        }
        public List<EngineHero> EnemyPlayerInfo()
        {
            List<EngineHero> clone_list = new List<EngineHero>();
            foreach (EngineHero h in SceneManager.Instance.m_roomData.defender)
            {
                // Only defenders whose friend_type is 0 are counted as enemies. Other defenders
                // are left out of the list, and so also out of MaxDamage.
                if (h.copyEnemyData.friend_type == 0)
                {
                    clone_list.Add(h);
                }
            }
            return clone_list;
        }
        public double MaxDamage()
        {
            // Scans all the heroes only while the cache is 0. For example, attackers at 120 and
            // 300 and an enemy at 250 give 300. If every damage is 0 or less, the cache stays 0
            // and the scan repeats on each call.
            if (m_MaxDamage == 0)
            {
                foreach (EngineHero h in MyPlayerInfo())
                {
                    if (h.HeroDamage > m_MaxDamage)
                    {
                        m_MaxDamage = h.HeroDamage;
                    }
                }
                foreach (EngineHero h in EnemyPlayerInfo())
                {
                    if (h.HeroDamage > m_MaxDamage)
                    {
                        m_MaxDamage = h.HeroDamage;
                    }
                }
            }
            return m_MaxDamage;
        }
        public static List<Hero> CloneTeamHerosSimpleInfo()
        {
            List<Hero> heros = new List<Hero>();
            Dictionary<int, int> playerTeam = UserManager.Instance.CurPlayerTeam;
            // Visits slots 0 through SuiteMaxNum inclusive and skips empty ones, so the heroes
            // come out in slot order.
            for (int order = 0; order <= TeamInfo.SuiteMaxNum; order++)
            {
                if (playerTeam.ContainsKey(order))
                {
                    Hero hero = HeroManager.Instance.GetHero(playerTeam[order]);
                    // Creates a fresh Hero from the team hero's id, level, experience, quality and
                    // star, so the result does not share objects with HeroManager.
                    Hero tmpHero = new Hero();
                    tmpHero.InitData(hero.Id, hero.Level, hero.LevelExp, hero.Quality, hero.Star, 1);
                    heros.Add(tmpHero);
                }
            }
            return heros;
        }
        public static List<Hero> CloneTeamCaptainHeroSimpleInfo()
        {
            List<Hero> heros = new List<Hero>();
            Hero hero = HeroManager.Instance.GetHero(UserManager.Instance.CurPlayer.MMOCaptainHeroId);
            // Adds the Hero returned by GetHero directly, without building a new one as
            // CloneTeamHerosSimpleInfo does.
            heros.Add(hero);
            return heros;
        }

        public void SetTargetResult(List<CondiOut> list)
        {
            // Results are paired with targets by position. Results beyond the number of targets
            // are ignored, and targets beyond the number of results keep their earlier state.
            for (int i = 0; i < list.Count; i++)
            {
                if (i < m_targets.Count)
                {
                    m_targets[i].SetFinished(list[i].satisfy, list[i].desc);
                }
            }
            // Stars are counted over all targets after marking. For example, if three targets then
            // read IsFinished as true, false and true, StarNum becomes 2.
            m_star = 0;
            foreach (FubenTarget target in Targets)
            {
                if (target.IsFinished)
                {
                    m_star++;
                }
            }
        }
    }
}

/*
 * Holds the client-side state of the break-through mode, built from server messages. InitData
 * loads the full state, including the team, hero HP and buffs. The InitLevelInfo_* and Update*
 * methods then refresh parts of it as messages arrive for level detail, buff buying, reward
 * opening, sweeping and moving to the next level. CurLevel holds a level subclass chosen by level
 * type, and each level handler checks that type before casting. The hero query methods combine
 * HeroManager's heroes with the level limit, the current HP dictionary and the team to decide who
 * can fight.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CysaVel;
using CysaVel.UI;
using CysaVel.PB;

namespace CysaVel
{
    public class BreakThroughInfo
    {
        /// <summary>
        /// m_state is cast from the server's number, so these values must match the server's
        /// numbering.
        /// </summary>
        public enum StateEnum
        {
            EnterLevel = 0,
            DoingLevel = 1,
            Swap = 2,
        }

        int m_maxLevel;             // 可打到的最大关卡
        int m_dayBreakCount;        // 今天已闯关次数
        int m_maxDayBreakCount;     // 最大闯关次数
        BreakThroughLevel m_curLevel;            // 当前关卡

        StateEnum m_state;          // 状态
        long m_historyPoint;        // 历史积分
        int m_dayPoint;             // 当天积分
        int m_curStar;              // 获得的星星 当前

        int m_canSwapLevel;         // 扫荡到的关卡
        int m_historyTopLevel;      // 历史最高层数

        Dictionary<int, int> m_team;                                // 队形信息
        Dictionary<int, SimpleHeroProp> m_curHeroProp;              // 当前英雄属性
        Dictionary<int, SimpleHeroProp> m_maxHeroProp;              // 最大英雄属性

        List<BreakThroughBuff> m_ownBuffs;                          // 拥有的buff
        BreakThroughPointRewardInfo m_pointRewardInfo;              // 积分奖励
        BreakThroughSweepInfo m_sweepInfo;                          // 扫荡信息

        bool m_isCanGetPointReward;
        int m_yestodayLevel;

        

        public BreakThroughInfo()
        {

        }
        public int YesTodayLevel
        {
            get 
            { 
                return m_yestodayLevel; 
            }
        }
        public int MaxLevel
        {
            get
            {
                return m_maxLevel;
            }
        }

        public int DayBreakCount
        {
            get
            {
                return m_dayBreakCount;
            }
        }

        public int MaxDayBreakCount
        {
            get
            {
                return m_maxDayBreakCount;
            }
        }

        public BreakThroughLevel CurLevel
        {
            get
            {
                return m_curLevel;
            }
        }

        public StateEnum State
        {
            get
            {
                return m_state;
            }
        }

        public int SumPoint
        {
            get
            {
                // For example, HistoryPoint 1000, rate 0.1 and DayPoint 50 give 100 + 50 = 150;
                // the cast drops any fraction.
                int v = (int)( HistoryPoint * GetHistoryPointRate() + DayPoint);
                return v;
            }
        }

        public long HistoryPoint
        {
            get
            {
                return m_historyPoint;
            }
        }

        public int DayPoint
        {
            get
            {
                return m_dayPoint;
            }
        }

        public int CurStar
        {
            get
            {
                return m_curStar;
            }
        }

        public int CanSwapLevel
        {
            get
            {
                return m_canSwapLevel;
            }
        }

        public int HistoryTopLevel
        {
            get
            {
                return m_historyTopLevel;
            }
        }

        public Dictionary<int,int> Team
        {
            get
            {
                return m_team;
            }
        }

        public Dictionary<int, SimpleHeroProp> CurHeroProp
        {
            get
            {
                return m_curHeroProp;
            }
        }

        public Dictionary<int, SimpleHeroProp> MaxHeroProp
        {
            get
            {
                return m_maxHeroProp;
            }
        }

        public List<BreakThroughBuff> OwnBuffs
        {
            get
            {
                return m_ownBuffs;
            }
        }

        public BreakThroughPointRewardInfo PointRewardInfo
        {
            get
            {
                return m_pointRewardInfo;
            }
        }

        public BreakThroughSweepInfo SweepInfo
        {
            get
            {
                return m_sweepInfo;
            }
        }

        public bool IsCanGetPointReward
        {
            get 
            {
                return m_isCanGetPointReward;
            }
        }

        public static float GetHistoryPointRate()
        {
            // Read from config on every call, not cached.
            return ConfigManager.Instance.DictConfigValueToFloat(DictCommonConfigEnum.BreakThroughHistoryPointRate);
        }

        public static int GetHeroLevelLimit()
        {
            return ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.BreakThroughHeroLevelLimit);
        }

        /// <summary>
        /// Keeps heroes that pass the level limit and are not dead; a hero with no current-prop
        /// entry counts as alive.
        /// </summary>
        public List<int> GetCanFightHeroIds()
        {
            List<int> heroIds = new List<int>();
            List<Hero> heros = HeroManager.Instance.GetHeros();
            for (int i = 0; i < heros.Count; i++) 
            {
                if (IsHeroCanForTeam(heros[i].Id) && !IsHeroDead(heros[i].Id))
                {
                    heroIds.Add(heros[i].Id);
                }
            }
            // Team members come first by slot, and heroes outside the team get SuiteMaxNum + 1, so
            // they sort last; ties go strongest first. For example, slots 2 and 0 give slot 0
            // first, and two non-members with 300 and 500 give 500 first.
            heroIds.Sort((int heroId1, int heroId2) => {
                int cmpPos1 = GetTeamPos(heroId1);
                int cmpPos2 = GetTeamPos(heroId2);
                if (cmpPos1 != cmpPos2)
                {
                    return cmpPos1 - cmpPos2;
                }
                
                int cmpFp1 = HeroManager.Instance.GetHero(heroId1).FightPower.BreakThroughValue;
                int cmpFp2 = HeroManager.Instance.GetHero(heroId2).FightPower.BreakThroughValue;
                return cmpFp2 - cmpFp1;
            });
            return heroIds;
        }

        /// <summary>
        /// Heroes that pass the level limit but are dead, strongest first.
        /// </summary>
        public List<int> GetHaveDeadHeroIds()
        {
            List<int> heroIds = new List<int>();
            List<Hero> heros = HeroManager.Instance.GetHeros();
            for (int i = 0; i < heros.Count; i++)
            {
                if (IsHeroCanForTeam(heros[i].Id) && IsHeroDead(heros[i].Id))
                {
                    heroIds.Add(heros[i].Id);
                }
            }
            heroIds.Sort((int heroId1, int heroId2) => {
                int cmpFp1 = HeroManager.Instance.GetHero(heroId1).FightPower.BreakThroughValue;
                int cmpFp2 = HeroManager.Instance.GetHero(heroId2).FightPower.BreakThroughValue;
                return cmpFp2 - cmpFp1;
            });
            return heroIds;
        }

        /// <summary>
        /// Heroes that are not owned or are below the level limit, strongest first.
        /// </summary>
        public List<int> GetLimitLevelHeroIds()
        {
            List<int> heroIds = new List<int>();
            List<Hero> heros = HeroManager.Instance.GetHeros();
            for (int i = 0; i < heros.Count; i++)
            {
                if (!IsHeroCanForTeam(heros[i].Id))
                {
                    heroIds.Add(heros[i].Id);
                }
            }
            heroIds.Sort((int heroId1, int heroId2) => {
                int cmpFp1 = HeroManager.Instance.GetHero(heroId1).FightPower.BreakThroughValue;
                int cmpFp2 = HeroManager.Instance.GetHero(heroId2).FightPower.BreakThroughValue;
                return cmpFp2 - cmpFp1;
            });
            return heroIds;
        }

        public bool IsHeroDead(int heroId)
        {
            SimpleHeroProp prop = GetHeroCurProp(heroId);
            // HP of zero or below counts as dead; a hero with no current-prop entry does not.
            if (prop != null && prop.HP <= 0)
            {
                return true;
            }
            return false;
        }

        public bool IsHeroCanForTeam(int heroId)
        {
            Hero hero = HeroManager.Instance.GetHero(heroId);
            // Uses the hero returned by HeroManager without a null check.
            if (hero.IsOwn && hero.Level >= GetHeroLevelLimit())
            {
                return true;
            }
            return false;
        }

        public SimpleHeroProp GetHeroCurProp(int heroId)
        {
            if (m_curHeroProp.ContainsKey(heroId))
            {
                return m_curHeroProp[heroId];
            }
            return null;
        }

        public SimpleHeroProp GetHeroMaxProp(int heroId)
        {
            if (m_maxHeroProp.ContainsKey(heroId))
            {
                return m_maxHeroProp[heroId];
            }
            return null;
        }

        public bool IsHeroInTeam(int heroId)
        {
            return m_team.ContainsValue(heroId);
        }

        public int GetTeamPos(int heroId)
        {
            // Scans slots 0 to SuiteMaxNum inclusive; a hero in a slot outside that range is not
            // found.
            for (int i = 0; i <= TeamInfo.SuiteMaxNum; i++)
            {
                if (m_team.ContainsKey(i) && m_team[i] == heroId)
                {
                    return i;
                }
            }
            
            return TeamInfo.SuiteMaxNum + 1;
        }

        /// <summary>
        /// Overwrites the whole state from the server snapshot, building new team, prop and buff
        /// collections.
        /// </summary>
        public void InitData(SCBreakThroughGetState msg)
        {
            m_maxLevel = msg.maxLevel;
            m_dayBreakCount = msg.dayBreakCount;
            m_maxDayBreakCount = msg.maxDayBreakCount;
            
            m_state = (StateEnum)msg.state;
	        // A current level above m_maxLevel is not built, and the earlier CurLevel is kept,
	        // which is null on the first load.
	        if (msg.curLevel <= m_maxLevel) {
                m_curLevel = BreakThroughLevel.GenerateLevel(msg.curLevel);
	        }
            m_historyPoint = msg.historyPoint;
            m_dayPoint = msg.dayPoint;
            m_curStar = msg.curStar;

            m_canSwapLevel = msg.canSwapLevel;
            m_historyTopLevel = msg.historyTopLevel;
    
            m_team = new Dictionary<int, int>();
            foreach (BattleHero battle in msg.team) 
            {
                // Key is the slot (roleType) and value the hero, so IsHeroInTeam searches the
                // values for a hero id; a repeated slot throws.
                m_team.Add(battle.roleType, battle.heroId);
            }

            // GeneratePropDict throws if the message repeats a hero id.
            m_curHeroProp = SimpleHeroProp.GeneratePropDict(msg.curHeroProp);
            m_maxHeroProp = SimpleHeroProp.GeneratePropDict(msg.maxHeroProp);

            m_ownBuffs = BreakThroughBuff.GenrateList(msg.ownBuffs);

            m_isCanGetPointReward = msg.isCanGetPointReward;
            m_yestodayLevel = msg.yesterdayLevel;
        }

        public bool IsSameTeam( Dictionary<int, int> t)
        {
            // TeamInfo.IsTeamSame decides what counts as the same team.
            return TeamInfo.IsTeamSame(t, m_team);
        }

        public void ChangeTeam(Dictionary<int, int> t) 
        {
            // Copies the given dictionary, so later edits by the caller do not change the stored
            // team.
            m_team = new Dictionary<int, int>(t);
        }

        public void InitLevelInfo_PlayerEnemy(SCBreakThroughGetPlayerEnemyLevel msg)
        {
            // Needs CurLevel to be set, and the message is applied only when the type and the cast
            // both match.
            if (m_curLevel.Type == DictBreakThroughLevelTypeEnum.PlayerEnemyLevel)
            {
                BreakThroughLevel_PlayerEnemy level = m_curLevel as BreakThroughLevel_PlayerEnemy;
                if (level != null)
                {
                    level.InitData(msg);
                }
            }
        }

        public void InitLevelInfo_Monster(SCBreakThroughGetMonsterLevel msg)
        {
            if (m_curLevel.Type == DictBreakThroughLevelTypeEnum.MonsterLevel)
            {
                BreakThroughLevel_Monster level = m_curLevel as BreakThroughLevel_Monster;
                if (level != null) {
                    level.InitData(msg);
                }
            }
        }

        public void InitLevelInfo_Buff(SCBreakThroughGetBuffLevel msg)
        {
            if (m_curLevel.Type == DictBreakThroughLevelTypeEnum.BuyBuffLevel)
            {
                BreakThroughLevel_BuyBuff level = m_curLevel as BreakThroughLevel_BuyBuff;
                if (level != null) {
                    level.InitData(msg);
                }
            }
        }

        public void InitLevelInfo_Reward(SCBreakThroughGetRewardLevel msg)
        {
            // The state changes to DoingLevel even when the current level is not a reward level.
            m_state = StateEnum.DoingLevel;
            if (m_curLevel.Type == DictBreakThroughLevelTypeEnum.GetRewardLevel)
            {
                BreakThroughLevel_GetReward level = m_curLevel as BreakThroughLevel_GetReward;
                if (level != null) {
                    level.InitData(msg);
                }
            }
        }

        public void InitPointRewardInfo(SCBreakThroughGetPointRewardsInfo msg)
        {
            if (m_pointRewardInfo == null) {
                m_pointRewardInfo = new BreakThroughPointRewardInfo();
            }
            // Reuses the existing reward object and lets its InitData refresh it.
            m_pointRewardInfo.InitData(msg);
        }

        public void UpdatePointRewardInfo(SCBreakThroughReceivePointReward msg)
        {
            // Needs InitPointRewardInfo to have run first, or the reward object is still null.
            m_pointRewardInfo.UpdateReceivedRewardList(msg.receivedRewardList);
        }

        public void UpdateBuyBuffInfo(SCBreakThroughBuyBuff msg)
        {
            m_state = StateEnum.DoingLevel;
            m_curStar = msg.curStar;

            // The buy message's buffs replace the whole owned list here, as on the sweep path.
            List<BreakThroughBuff> tmp = BreakThroughBuff.GenrateList(msg.ownBuffs);
            if (m_ownBuffs != null) {
                m_ownBuffs = tmp;
            }else {

                m_ownBuffs = tmp;
            }
    
            // Only heroes that already have entries get new props; new ids are skipped.
            UpdateHeroProp(msg.curHeroProp, msg.maxHeroProp);
            if (m_curLevel.Type == DictBreakThroughLevelTypeEnum.BuyBuffLevel)
            {
                BreakThroughLevel_BuyBuff level = m_curLevel as BreakThroughLevel_BuyBuff;
                if (level != null) 
                {
                    level.UpdateBuyBuffInfo(msg);
                }
            }
        }

        /// <summary>
        /// The sweep path leaves the state and CurLevel alone, and it needs InitSweepState to have
        /// created m_sweepInfo.
        /// </summary>
        public void UpdateSweepBuyBuffInfo(SCBreakThroughBuyBuff msg, int level)
        {
            m_curStar = msg.curStar;
            m_ownBuffs = BreakThroughBuff.GenrateList(msg.ownBuffs);
            UpdateHeroProp(msg.curHeroProp, msg.maxHeroProp);

            m_sweepInfo.UpdateBuyBuff(msg, level);
        }

        public void UpdateOpenExtraReward(int useCount)
        {
            if (m_curLevel.Type == DictBreakThroughLevelTypeEnum.GetRewardLevel)
            {
                BreakThroughLevel_GetReward level = m_curLevel as BreakThroughLevel_GetReward;
                if (level != null) {
                    level.UpdateOpenExtraReward(useCount);
                }
            }
        }

        public void UpdateSweepOpenExtraReward(int useCount)
        {
            // Also needs the sweep info from InitSweepState.
            m_sweepInfo.UpdateRandReward(useCount);
        }

        public void UpdateEnterNextLevel(SCBreakThroughEndCurLevel msg)
        {
            // Leaving a level ends any sweep; a null CurLevel means there is no level past
            // m_maxLevel.
            m_sweepInfo = null;

            if (msg.nextLevel <= m_maxLevel)
            {
                m_curLevel = BreakThroughLevel.GenerateLevel(msg.nextLevel);
            } else
            {
                m_curLevel = null;
            }
    
            m_state = StateEnum.EnterLevel;
        }

        public void InitSweepInfo(SCBreakThroughSweep msg) {
            m_state = (StateEnum)msg.state;
            // Unlike InitData, this builds the level without checking it against m_maxLevel.
            m_curLevel = BreakThroughLevel.GenerateLevel(msg.curLevel);
            m_dayPoint = msg.dayPoint;
            m_curStar = msg.curStar;
        }

        public void InitSweepState(SCBreakThroughSweepState msg) {
            // Each sweep state message replaces the sweep info instead of merging into it.
            m_sweepInfo = new BreakThroughSweepInfo();
            m_sweepInfo.InitData(msg);
        }

        public void UpdateSweepNextStep(SCBreakThroughSweepNextStep msg) {
            m_sweepInfo.UpdateNextState(msg);
        }

        public void UpdateHeroProp(List<CysaVel.PB.SimpleHeroProp> changeCurProps, List<CysaVel.PB.SimpleHeroProp> changeMaxProps)
        {
            // Ids missing from either dictionary are skipped, so these updates never add heroes.
            for (int i = 0; i < changeCurProps.Count; i++)
            {
                int id = changeCurProps[i].heroId;
                if (m_curHeroProp.ContainsKey(id))
                {
                    m_curHeroProp[id].UpdateData(changeCurProps[i]);
                }
            }

            for (int i = 0; i < changeMaxProps.Count; i++)
            {
                int id = changeMaxProps[i].heroId;
                if (m_maxHeroProp.ContainsKey(id))
                {
                    m_maxHeroProp[id].UpdateData(changeMaxProps[i]);
                }
            }
        }
    }

}

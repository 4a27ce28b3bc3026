#region 模块信息
/*----------------------------------------------------------------
// 模块名：PVPEngineManager
// 创建日期：2014.11.19
// 模块描述：引擎类型-PVP引擎
//----------------------------------------------------------------*/
#endregion

using System.Collections.Generic;
using UnityEngine;
using System;
using Battle.Engine;
using CysaVel;
using CysaVel.PB;

namespace Battle
{
    /// <summary>
    /// Arena battle handler. It readies both sides with a fight time limit and decides the end when
    /// a whole side is down, swapping teams or leaders on deaths. In a check battle it also records
    /// hero snapshots, per-hit data and skill casts, which GetCheckBattleData assembles.
    /// </summary>
    public class PVPEngineManager : BattleTypeInterface
    {
        /// <summary>
        /// These four lists are filled only when IsCheckBattle is true: hero snapshots come from
        /// InitAtkDefRelation, hit records from ExportEngineCheckData and casts from
        /// ExportEngineCheckSkillData.
        /// </summary>
        public List<PlayerHeroData> playerHeroDatas = new List<PlayerHeroData>();
        public List<BattleHeroData> battleHeroDatas = new List<BattleHeroData>();
        public List<CheckBattleExportData> exportDatas = new List<CheckBattleExportData>();
        public List<CheckBattleSkillData> skillDatas = new List<CheckBattleSkillData>();

        public EngineManager manager { get { return SceneManager.Instance.m_battleEngine; } }

        public void InitPvpMainHero()
        {
            manager.roomData.SetMainHero(manager.roomData.currentAttacker.mainHero);
        }

        #region 接口

        /// <summary>
        /// The main hero is set before the attacker and defender snapshots are taken.
        /// </summary>
        public void RoomInit()
        {
            InitPvpMainHero();
            InitAtkDefRelation();
        }

        #region Room Reday

        /// <summary>
        /// Each side is readied with AI and components only if PlayerEnterBattle returns true for
        /// it. SetAuto is called after both sides have had that chance.
        /// </summary>
        private void OnReadyPVP()
        {
            if (manager.roomData.PlayerEnterBattle(manager.roomData.currentAttacker))
            {
                manager.roomData.currentAttacker.ReadyAndActiveAIWithComponents();
            }

            if (manager.roomData.PlayerEnterBattle(manager.roomData.currentDefencer))
            {
                manager.roomData.currentDefencer.ReadyAndActiveAIWithComponents();
            }
            manager.SetAuto(2);
        }

        #endregion

        public void RoomReady()
        {
            // The fight time limit is set before the sides are readied; when it expires,
            // FightTimeOver counts it as a loss.
            manager.SetFightOverTime((int)ArenaBattleInfo.ArenaBattleTotleTime);

            OnReadyPVP();
        }
        /// <summary>
        /// 清理房间所有数据
        /// </summary>
        public void ClearRoom()
        {
        }

        public void DetectBattleState()
        {
        }

        public void HeroDead(EngineHero dead)
        {
            OnPVPHeroDead(dead);
        }

        /// <summary>
        /// First checks whether either side is wiped out. Otherwise, if the dead hero's side has no
        /// living hero left, AutoExchangeTeam is tried for its camp, and success ends handling.
        /// Failing that, an attacker death with attackers still alive tries AutoExchangeTeamLeader;
        /// defender deaths get no leader change. For example, an attacker loses one of three
        /// heroes: the side still has living heroes, so only the leader exchange is tried.
        /// </summary>
        private void OnPVPHeroDead(EngineHero dead)
        {
            if (IsAreaBattleOver())
            {
                manager.pveOver = true;
            }
            else
            {
                if ((manager.roomData.currentAttacker.IsContainHero(dead)
                    && IsAutoExchangeTeam(manager.roomData.currentAttacker))
                    || (manager.roomData.currentDefencer.IsContainHero(dead)
                    && IsAutoExchangeTeam(manager.roomData.currentDefencer)))
                {
                    if (manager.roomData.AutoExchangeTeam(dead.logicCampType, ExchangeTeamType.HeroDead))
                    {
                        return;
                    }
                }

                if (manager.roomData.currentAttacker.IsContainHero(dead)
                    && manager.roomData.currentAttacker.IsHaveHeroAlive()
                    && manager.roomData.AutoExchangeTeamLeader(dead.logicCampType))
                {
                    return;
                }
            }
        }

        /// <summary>
        /// True when the player has no living hero left, which is the case where a whole team
        /// exchange is attempted.
        /// </summary>
        public bool IsAutoExchangeTeam(EnginePlayer player)
        {
            return !player.IsHaveHeroAlive();
        }

        /// <summary>
        /// PVP结束逻辑
        /// </summary>
        public bool IsAreaBattleOver()
        {
            // Counts every hero, not only main heroes. Attacker wipe is checked first, so if both
            // sides are wiped at once the result is a loss; isWin is set whenever true is
            // returned.
            bool attackTeamAlive = AttackTeamHeroAlive();
            if (!attackTeamAlive)
            {
                manager.isWin = false;
                return true;
            }

            bool defenceTeamAlive = DefenceTeamHeroAlive();
            if (!defenceTeamAlive)
            {
                manager.isWin = true;
                return true;
            }

            return false;
        }

        /// <summary>
        /// True if any initial attacker's main hero is not dead; an empty list gives false.
        /// </summary>
        public bool AttackTeamMainHeroAlive()
        {
            foreach (EnginePlayer player in manager.roomData.init_attackers)
            {
                if (!player.mainHero.isDead)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Any living hero of any initial attacker keeps that side alive, as judged by
        /// IsHaveHeroAlive per player.
        /// </summary>
        public bool AttackTeamHeroAlive()
        {
            foreach (EnginePlayer player in manager.roomData.init_attackers)
            {
                if (player.IsHaveHeroAlive())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The defender-side counterpart of AttackTeamMainHeroAlive; an empty list gives false.
        /// </summary>
        public bool DefenceTeamMainHeroAlive()
        {
            foreach (EnginePlayer player in manager.roomData.init_defenders)
            {
                if (!player.mainHero.isDead)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Any living hero of any initial defender keeps the defence alive; an empty list gives
        /// false.
        /// </summary>
        public bool DefenceTeamHeroAlive()
        {
            foreach (EnginePlayer player in manager.roomData.init_defenders)
            {
                if (player.IsHaveHeroAlive())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A plain hp test: at or below zero is a kill, with no skill or state exceptions.
        /// </summary>
        public bool DetectHeroBeKill(EngineHero hero,EngineExportOnceData onceData)
        {
            return hero.heroAttribtueManager.hp <= 0;
        }

        public void DetectHeroSafe(EngineHero hero)
        {
        }

        public void FightTimeOver()
        {
            manager.LoseFight();
        }
        /// <summary>
        /// NONE returns an empty list and SELF returns only source. FRIEND_NOT_SELF adds source to
        /// the caller's list once, so that list must be non-null in that case.
        /// </summary>
        public List<EngineHero> GetValidHerosByTargetType(EngineHero source, TargetType targetType,
            List<EngineHero> exclusiveHeros)
        {
            List<EngineHero> result = new List<EngineHero>();
            int campType = 0;
            switch (targetType)
            {
                case TargetType.NONE:
                    return result;
                case TargetType.ALL:
                    campType = 16;
                    break;
                case TargetType.ENERMY:
                    campType = source.enemyTypes;
                    break;
                case TargetType.FRIEND:
                    campType = source.friendTypes;
                    break;
                case TargetType.FRIEND_NOT_SELF:
                    campType = source.friendTypes;
                    if (exclusiveHeros.IndexOf(source) == -1)
                    {
                        exclusiveHeros.Add(source);
                    }
                    break;
                case TargetType.SELF:
                    result.Add(source);
                    return result;
            }
            return manager.GetValidHerosByCamp(campType, exclusiveHeros);
        }

        /// <summary>
        /// Runs only in check battles. It records model id, guid and player id for every attacker
        /// and defender hero, and attribute data from ClientToServerModel for attackers only.
        /// Entries are appended to lists held by this instance.
        /// </summary>
        private void InitAtkDefRelation()
        {
            if (!ArenaManager.Instance.CurArenaInfo.BattleInfo.IsCheckBattle)
            {
                return;
            }

            foreach (EnginePlayer player in manager.roomData.init_attackers)
            {
                foreach (EngineHero hero in player.heros)
                {
                    PlayerHeroData heroData = new PlayerHeroData();
                    heroData.heroID = hero.modelData.id;
                    heroData.guid = hero.guid;
                    heroData.playerId = hero.player.playerID;
                    heroData.heroProp = hero.heroAttribtueManager.ClientToServerModel();
                    playerHeroDatas.Add(heroData);
                }
            }
            foreach (EnginePlayer player in manager.roomData.init_defenders)
            {
                foreach (EngineHero hero in player.heros)
                {
                    BattleHeroData battleHero = new BattleHeroData();
                    battleHero.heroID = hero.modelData.id;
                    battleHero.guid = hero.guid;
                    battleHero.playerId = hero.player.playerID;
                    battleHeroDatas.Add(battleHero);
                }
            }
        }

        public void ExportEngineCheckData(EngineExportOnceData onceData)
        {
            if (!ArenaManager.Instance.CurArenaInfo.BattleInfo.IsCheckBattle)
            {
                return;
            }

            // A null model means there is nothing to record for this hit, and it is skipped.
            CheckBattleExportData exportData = onceData.DataToServerModel();
            if (exportData == null)
            {
                return;
            }
            // The timer is scaled by 1000 and truncated, so a currentTimer of 12.3456 gives 12345.
            exportData.queueTime = (long)(manager.currentTimer * 1000);
            exportDatas.Add(exportData);
        }

        public void ExportEngineCheckSkillData(EngienSkill es)
        {
            if (!ArenaManager.Instance.CurArenaInfo.BattleInfo.IsCheckBattle)
            {
                return;
            }

            CheckBattleSkillData skillData = new CheckBattleSkillData();
            skillData.guid = es.owner.guid;
            skillData.skillId = es.modelData.id;
            skillData.seedTime = es.owner.randomSeed;
            skillData.queueTime = (long)(manager.currentTimer * 1000);
            // lockEnemyGuid is set only when the caster has a ConditionTarget; otherwise it keeps
            // its default.
            if (es.owner.ConditionTarget != null)
            {
                skillData.lockEnemyGuid = es.owner.ConditionTarget.guid;
            }

            skillDatas.Add(skillData);
        }

        /// <summary>
        /// Returns null outside check battles. Otherwise it fills each stored snapshot's
        /// finishedHeroData from roomData at call time, using true for attackers and false for
        /// defenders. The stored objects themselves are updated and then added with the collected
        /// exports and casts.
        /// </summary>
        public object GetCheckBattleData()
        {
            if (!ArenaManager.Instance.CurArenaInfo.BattleInfo.IsCheckBattle)
            {
                return null;
            }
            ArenaBattleCheckData checkData = new ArenaBattleCheckData();
            foreach (PlayerHeroData heroData in playerHeroDatas)
            {
                heroData.finishedHeroData = manager.roomData.GetFinishedHeroData(true, heroData.guid);
                checkData.playerHeroDatas.Add(heroData);
            }
            foreach (BattleHeroData heroData in battleHeroDatas)
            {
                heroData.finishedHeroData = manager.roomData.GetFinishedHeroData(false, heroData.guid);
                checkData.battleHeroDatas.Add(heroData);
            }
            checkData.exportDatas.AddRange(exportDatas);
            checkData.skillDatas.AddRange(skillDatas);
            return checkData;
        }


        /// <summary>
        /// Every revived hero gets AI and components activated.
        /// </summary>
        public void ReBron(EngineHero engineHero)
        {
            engineHero.ReadyAndActiveAIWithComponents();
        }
        #endregion
    }
}

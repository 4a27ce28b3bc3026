/*
 * Implements the battle-type hooks for a stage battle in which a side can exchange its team.
 * RoomInit sets the current attacker's main hero and subscribes OnExchangeTeam to the
 * exchange-team scene event, which ClearRoom removes again. For check battles, RoomInit also
 * snapshots every hero on both sides. During the fight, a main hero's death first tries an
 * automatic team exchange, and the stage ends only when a side has no living main hero. In a check
 * battle, exported once-data and skill casts are collected with millisecond timestamps, and
 * GetCheckBattleData bundles them with each hero's final data.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Timers;
using Battle.Engine;
using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
using SpeState = Battle.Engine.SpeState;

namespace Battle
{
    public class BreakThroughEngineManager : BattleTypeInterface
    {
        /// <summary>
        /// Resolved from the scene singleton on every access, so it always refers to the engine
        /// that is current at call time; nothing is cached.
        /// </summary>
        public EngineManager manager { get { return SceneManager.Instance.m_battleEngine; } }

        /// <summary>
        /// Filled only by InitAtkDefRelation in a check battle; GetCheckBattleData later writes
        /// finishedHeroData into these same objects before packaging them.
        /// </summary>
        public List<PlayerHeroData> playerHeroDatas = new List<PlayerHeroData>();
        public List<EnemyHeroData> enemyHeroDatas = new List<EnemyHeroData>();
        /// <summary>
        /// Appended to by ExportEngineCheckData and ExportEngineCheckSkillData in call order.
        /// </summary>
        public List<CheckBattleExportData> exportDatas = new List<CheckBattleExportData>();
        public List<CheckBattleSkillData> skillDatas = new List<CheckBattleSkillData>();

        public void RoomInit()
        {
            // The main hero is set before InitAtkDefRelation takes its snapshot.
            manager.roomData.SetMainHero(manager.roomData.currentAttacker.mainHero);
            // Paired with the UnRegister in ClearRoom, so the handler does not outlive the room.
            SceneEventManager.Register(SceneEvent.Type.Battle_SceneToLogic_ExchangeTeam, OnExchangeTeam);
            InitAtkDefRelation();

        }

        protected void OnExchangeTeam(object msg)
        {
            // A skill that is still running blocks the exchange unless its kind is Attack; normal
            // attacks never block. The refusal shows a localized popup and leaves the team
            // unchanged.
            if (manager.mainPlayerHero.heroSkillManager.currentSkill.modelData.kind != (int)SkillKindEnum.Attack && manager.mainPlayerHero.heroSkillManager.currentSkill.skilling)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("breakThrough", "skillRuning"));
                return;
            }

            // The exchange is also refused while the main hero cannot move.
            if (!manager.mainPlayerHero.heroAttribtueManager.CanMove)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("breakThrough", "limitedAction"));
                return;
            }

            // The request is made for CampType.THE_LONE_RANGER with the Request reason; roomData
            // decides whether it actually happens.
            manager.roomData.AutoExchangeTeam(CampType.THE_LONE_RANGER, ExchangeTeamType.Request);
        }

        public void RoomReady()
        {
            manager.SetFightOverTime(120);
            // Only a player that PlayerEnterBattle accepts gets its AI readied. The attacker is
            // handled before the defender.
            if (manager.roomData.PlayerEnterBattle(manager.roomData.currentAttacker))
            {
                manager.roomData.currentAttacker.ReadyAndActiveAIWithComponents();
            }

            if (manager.roomData.PlayerEnterBattle(manager.roomData.currentDefencer))
            {
                manager.roomData.currentDefencer.ReadyAndActiveAIWithComponents();
            }
        }

        public void HeroDead(EngineHero dead)
        {
            OnPVEHeroDead(dead);
        }


        /// <summary>
        /// PVE中的某个英雄死亡回调
        /// 可能触发切换英雄
        /// 可能触发大关卡战斗结束
        /// 目前只有无双夺关战斗类型会触发该回调
        /// </summary>
        /// <param name="dead"></param>
        private void OnPVEHeroDead(EngineHero dead)
        {
            // Only the death of a current main hero, on either side, can trigger an automatic
            // exchange. If AutoExchangeTeam returns true, the battle continues and the end check
            // is skipped.
            if (dead == manager.roomData.currentAttacker.mainHero || dead == manager.roomData.currentDefencer.mainHero)
            {
                if (manager.roomData.AutoExchangeTeam(dead.logicCampType, ExchangeTeamType.HeroDead))
                {
                    return;
                }
            }

            // Reached when a non-main hero died or the exchange was refused. pveOver is only ever
            // set to true here, and isWin is set inside IsAreaBattleOver.
            if (IsAreaBattleOver())
            {
                manager.pveOver = true;
            }
        }

        /// <summary>
        /// 大关卡战斗是否结束
        /// </summary>
        /// <returns></returns>
        public bool IsAreaBattleOver()
        {
            // The attacker is checked first, so if neither side has a living main hero, the result
            // is a loss (isWin false).
            bool atkMainHeroAlive = AttackTeamMainHeroAlive();    // 进攻方主将是否存活  
            if (!atkMainHeroAlive)
            {
                manager.isWin = false;
                return true;
            }

            bool defMainHeroAlive = DefenceTeamMainHeroAlive();   // 防守方主将是否存活            
            if (!defMainHeroAlive)
            {
                manager.isWin = true;
                return true;
            }

            return false;
        }
        /// <summary>
        /// 防守方主将是否存活
        /// </summary>
        /// <returns></returns>
        public bool DefenceTeamMainHeroAlive()
        {
            // Scans every initial defender, not just the current one, and returns true as soon as
            // any main hero is alive. An empty list gives false.
            foreach (var pl in manager.roomData.init_defenders)
            {
                if (!pl.mainHero.isDead) return true;
            }
            return false;
        }

        /// <summary>
        /// 进攻方主将是否存活
        /// </summary>
        /// <returns></returns>
        public bool AttackTeamMainHeroAlive()
        {
            foreach (var pl in manager.roomData.init_attackers)
            {
                if (!pl.mainHero.isDead) return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false if any defending player with the same order as the dead hero still has a
        /// hero that is alive and has entered battle. It returns true otherwise, including when no
        /// defender has that order.
        /// </summary>
        public bool IsOrderOver(EngineHero dead)
        {
            foreach (var pl in manager.roomData.init_defenders)
            {
                if (pl.order == dead.order)
                {
                    foreach (var hero in pl.heros)
                    {
                        if (!hero.isDead && hero.isEnterBattle)
                            return false;
                    }
                }
            }
            return true;
        }

        public void ClearRoom()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.Battle_SceneToLogic_ExchangeTeam, OnExchangeTeam);
        }


        public void DetectBattleState()
        {

        }

        /// <summary>
        /// 战斗模块 判断英雄死亡逻辑
        /// </summary>
        public bool DetectHeroBeKill(EngineHero hero, EngineExportOnceData onceData)
        {
            bool isKill = false;
            //海盗的玩家导出英雄不需要判断死亡
            if (hero.player.playerID > 0 && hero.logicCampType == CampType.THE_DEFENCE && hero.player != manager.roomData.currentAttacker)
            {
                return false;
            }

            // Only hp at or below zero can kill; above zero the result stays false.
            if (hero.heroAttribtueManager.hp <= 0)
            {
                //拉人施法者是宠物,已经死了不能再拉人了
                if (hero.IsHeroUtlSkill())
                {
                    isKill = false;
                }
                else if (onceData.source.IsHeroUtlSkill() && hero == onceData.source.ConditionTarget)
                {
                    if (onceData.onceCast != null && onceData.onceCast.IsLastCast)
                    {
                        isKill = true;
                    }
                }
                else if (hero.speState == SpeState.FLOAT_BIG)
                {
                    if (onceData.onceCast != null && onceData.onceCast.IsLastCast)
                    {
                        isKill = true;
                    }
                }
                else
                {
                    isKill = true;
                }
            }
            return isKill;
        }

        public void DetectHeroSafe(EngineHero hero)
        {
            //nothing
        }

        public void FightTimeOver()
        {
            // In this mode, running out of time counts as a loss.
            manager.LoseFight();
        }

        public List<EngineHero> GetValidHerosByTargetType(EngineHero source, TargetType targetType, List<EngineHero> exclusiveHeros)
        {
            List<EngineHero> targets = new List<EngineHero>();
            int camp = 0;
            // Maps the target type to a camp value for GetValidHerosByCamp. NONE returns an empty
            // list and SELF returns just the source, neither querying the engine. ALL passes 16.
            switch (targetType)
            {
                case TargetType.NONE:
                    return targets;
                case TargetType.ALL:
                    camp = 16;
                    break;
                case TargetType.ENERMY:
                    camp = source.enemyTypes;
                    break;
                case TargetType.FRIEND:
                    camp = source.friendTypes;
                    break;
                case TargetType.FRIEND_NOT_SELF:
                    camp = source.friendTypes;
                    // FRIEND_NOT_SELF excludes the source by adding it to the caller's own list,
                    // at most once, so the caller sees that change.
                    if (exclusiveHeros.IndexOf(source) == -1)
                    {
                        exclusiveHeros.Add(source);
                    }
                    break;
                case TargetType.SELF:
                    targets.Add(source);
                    return targets;
            }
            return manager.GetValidHerosByCamp(camp, exclusiveHeros);
        }

        private void InitAtkDefRelation()
        {
            // Snapshots are only taken for check battles.
            if (!BreakThroughManager.Instance.BattleInfo.IsCheckBattle) return;
            foreach (EnginePlayer pl in manager.roomData.init_attackers)
            {
                foreach (EngineHero hero in pl.heros)
                {
                    // Attacker records keep the model id, guid, playerID and the attributes in
                    // server model form.
                    PlayerHeroData item = new PlayerHeroData();
                    item.heroID = hero.modelData.id;
                    item.guid = hero.guid;
                    item.playerId = hero.player.playerID;
                    item.heroProp = hero.heroAttribtueManager.ClientToServerModel();
                    playerHeroDatas.Add(item);
                }
            }

            foreach (EnginePlayer pl in manager.roomData.init_defenders)
            {
                foreach (EngineHero hero in pl.heros)
                {
                    // Defender records keep only the copy enemy id and the guid.
                    EnemyHeroData item = new EnemyHeroData();
                    item.enemyId = hero.copy_enemy_id;
                    item.guid = hero.guid;
                    enemyHeroDatas.Add(item);
                }
            }
        }

        public void ExportEngineCheckData(EngineExportOnceData onceData)
        {
            if (!BreakThroughManager.Instance.BattleInfo.IsCheckBattle) return;
            CheckBattleExportData item = onceData.DataToServerModel();
            // Events that DataToServerModel turns into null are dropped.
            if (item == null)
            {
                return;
            }
            // Seconds are converted to whole milliseconds by truncation, e.g. a currentTimer of
            // 12.3456 becomes 12345.
            item.queueTime = (long)(manager.currentTimer * 1000);
            exportDatas.Add(item);
        }

        public void ExportEngineCheckSkillData(EngienSkill es)
        {
            if (!BreakThroughManager.Instance.BattleInfo.IsCheckBattle) return;
            CheckBattleSkillData item = new CheckBattleSkillData();
            item.guid = es.owner.guid;
            item.skillId = es.modelData.id;
            // The owner's random seed is stored with each cast. The locked enemy guid is set only
            // when the owner has a ConditionTarget.
            item.seedTime = es.owner.randomSeed;
            item.queueTime = (long)(manager.currentTimer * 1000);
            if (es.owner.ConditionTarget != null)
            {
                item.lockEnemyGuid = es.owner.ConditionTarget.guid;
            }
            skillDatas.Add(item);
        }

        public object GetCheckBattleData()
        {
            // Callers get null for a battle that is not a check battle.
            if (!BreakThroughManager.Instance.BattleInfo.IsCheckBattle)
            {
                return null;
            }
            BreakThroughBattleCheckData item = new BreakThroughBattleCheckData();

            foreach (PlayerHeroData data in playerHeroDatas)
            {
                // Final data is looked up by guid at packaging time, with true for attacker
                // records and false for enemy records.
                data.finishedHeroData = manager.roomData.GetFinishedHeroData(true, data.guid);
                item.playerHeroDatas.Add(data);
            }

            foreach (EnemyHeroData data in enemyHeroDatas)
            {
                data.finishedHeroData = manager.roomData.GetFinishedHeroData(false, data.guid);
                item.enemyHeroDatas.Add(data);
            }

            // Export and skill records are copied in the order they were recorded.
            item.exportDatas.AddRange(exportDatas);
            item.skillDatas.AddRange(skillDatas);
            return item;
        }

        public void ReBron(EngineHero engineHero)
        {
            // A revived hero is readied with its AI active again.
            engineHero.ReadyAndActiveAIWithComponents();
        }
    }

}

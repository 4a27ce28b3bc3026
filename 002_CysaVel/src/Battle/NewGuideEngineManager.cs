#region 模块信息
/*----------------------------------------------------------------
// 模块名：NewGuideEngineManager
// 创建日期：2014.11.19
// 模块描述：引擎类型-新手引导副本引擎
//----------------------------------------------------------------*/
#endregion

using System.Collections.Generic;
using System;
using UnityEngine;
using Battle.Engine;
using CysaVel;
using CysaVel.UI;

namespace Battle
{
	/// <summary>
	/// Battle-type handler for the guide dungeon. RoomInit loads path points and the win, lose and
	/// star trigger collections and subscribes to team-exchange requests. RoomReady arms the
	/// triggers, hero deaths drive wave export and the end-of-battle decision, and ClearRoom
	/// removes the subscription and the triggers.
	/// </summary>
	public class NewGuideEngineManager : BattleTypeInterface
	{
        /// <summary>
        /// Built in RoomInit from the dungeon's trigger table ids, armed in RoomReady, then cleared
        /// and nulled in ClearRoom. Each field stays null when its table entry is missing, and
        /// every use checks for null.
        /// </summary>
        public TriggerCollection winTriggers;
        public TriggerCollection loseTriggers;
        public TriggerCollection lostStarTriggers;

        /// <summary>
        /// Resolved through SceneManager on each access, not cached.
        /// </summary>
        public EngineManager manager { get { return SceneManager.Instance.m_battleEngine; } }

		#region  初始化

        /// <summary>
        /// Turns each path_position_id of the dungeon, looked up by scene resource id, into a
        /// Vector3. Each point is appended to pveOrderPathPoints in table order.
        /// </summary>
        private void InitFubenPosData()
        {
            foreach (int id in manager.roomData.copyData.path_position_id)
            {
                DictScenePointManager.Model point = DictScenePointManager.Instance
                    .GetModel(manager.roomData.senceData.sence_res_id, id);

                manager.roomData.pveOrderPathPoints.Add(new Vector3(
                        point.positionx, point.PositionY,
                        point.positionz));
            }
            DictTriggerCollection.Model model = manager.currentTableDataUtil
                    .dictDataManager.dictTriggerCollection
                    .GetModel(manager.roomData.copyData.win_trigger_collectoin_id);
            // A missing table entry leaves the field unchanged instead of creating an empty
            // collection.
            if (model != null)
            {
                winTriggers = new TriggerCollection();
                winTriggers.InitData(model.grammer_analyze);
            }

            // The same model variable is reused for each of the three trigger lookups.
            model = manager.currentTableDataUtil
                   .dictDataManager.dictTriggerCollection
                   .GetModel(manager.roomData.copyData.lose_trigger_collectoin_id);
            if (model != null)
            {
                loseTriggers = new TriggerCollection();
                loseTriggers.InitData(model.grammer_analyze);
            }

            model = manager.currentTableDataUtil
                   .dictDataManager.dictTriggerCollection
                   .GetModel(manager.roomData.copyData.lost_trigger_collectoin_id);
            if (model != null)
            {
                lostStarTriggers = new TriggerCollection();
                lostStarTriggers.InitData(model.grammer_analyze);
            }
        }




		#endregion

		#region 接口
        /// <summary>
        /// RoomInit must run before RoomReady, because OnReadyFuben arms only the trigger
        /// collections that exist at that point.
        /// </summary>
        public void RoomInit()
		{
			InitFubenPosData();
            manager.roomData.SetMainHero(manager.roomData.currentAttacker.mainHero);
            SceneEventManager.Register(SceneEvent.Type.Battle_SceneToLogic_ExchangeTeam,
                new SceneEventManager.EventHandler(OnExchangeTeam));
		}

		public void ClearRoom()
		{
            // Under .NET delegate equality, a new delegate over the same instance method is equal
            // to the one registered in RoomInit.
            SceneEventManager.UnRegister(SceneEvent.Type.Battle_SceneToLogic_ExchangeTeam,
                new SceneEventManager.EventHandler(OnExchangeTeam));
            if (winTriggers != null)
            {
                winTriggers.Clear();
            }
            winTriggers = null;
            if (loseTriggers != null)
            {
                loseTriggers.Clear();
            }
            loseTriggers = null;
            if (lostStarTriggers != null)
            {
                lostStarTriggers.Clear();
            }
            lostStarTriggers = null;
		}

        #region 场景渲染

        /// <summary>
        /// Each existing trigger collection is given its callback. The attacker is readied only
        /// when PlayerEnterBattle reports that it entered.
        /// </summary>
        private void OnReadyFuben()
		{
            if (winTriggers != null)
            {
                winTriggers.Ready(OnWinTrigger);
            }
            if (loseTriggers != null)
            {
                loseTriggers.Ready(OnLoseTrigger);
            }
            if (lostStarTriggers != null)
            {
                lostStarTriggers.Ready(OnLostStarTrigger);
            }

            if (manager.roomData.PlayerEnterBattle(manager.roomData.currentAttacker))
            {
                manager.roomData.currentAttacker.FUBENReady();
            }
		}

        public void OnWinTrigger(TriggerCollection trigger)
        {
            manager.WinFight();
        }

        public void OnLoseTrigger(TriggerCollection trigger)
        {
            manager.LoseFight();
        }

        /// <summary>
        /// The star count drops by one but never below 1: 3 becomes 2, 1 stays 1, and 0 would
        /// become 1.
        /// </summary>
        public void OnLostStarTrigger(TriggerCollection trigger)
        {
            manager.roomData.currentStar = Math.Max(1, manager.roomData.currentStar - 1);
        }


        #endregion

        public void RoomReady()
        {
            OnReadyFuben();
        }

        public void HeroDead(EngineHero dead)
        {
            OnPVEHeroDead(dead);
        }

        public void DetectBattleState()
        {
        }

        public void DetectHeroSafe(EngineHero hero)
        {
        }


        /// <summary>
        /// The order of steps matters. If the main hero falls and an automatic team exchange
        /// succeeds, handling stops before the wave and end checks, so that death neither exports a
        /// wave nor ends the battle.
        /// </summary>
        private void OnPVEHeroDead(EngineHero dead)
        {
            if (dead.logicCampType == CampType.THE_LONE_RANGER 
                && dead.guid == manager.mainPlayerHero.guid
                && manager.roomData.AutoExchangeTeam(CampType.THE_LONE_RANGER, ExchangeTeamType.HeroDead))
            {
                return;
            }

            // When the last entered monster of a wave falls, that wave's order is exported.
            if (dead.objType == ObjType.MONSTER && IsOrderOver(dead))
            {
                manager.exportDataUtil.ExportOrderDeadBorn(dead.order);
            }

            // IsFubenBattleOver also sets manager.isWin as it decides.
            if (IsFubenBattleOver())
            {
                manager.pveOver = true;
            }
        }

        /// <summary>
        /// Attacker defeat is tested first, so if the last main hero and the last required monster
        /// fall together, the result is a loss. isWin is written only when true is returned.
        /// </summary>
        public bool IsFubenBattleOver()
        {
            bool attackTeamAlive = AttackTeamMainHeroAlive();
            bool monsterFubenAlive = DefenderFubenAlive();

            if (!attackTeamAlive)
            {
                manager.isWin = false;
                return true;
            }

            if (!monsterFubenAlive)
            {
                manager.isWin = true;
                return true;
            }

            return false;
        }

        /// <summary>
        /// True as soon as any initial attacker's main hero is not dead. An empty attacker list
        /// counts as defeat.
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
        /// Only living defenders flagged enemyMustDead keep the dungeon going, so others may still
        /// be alive at victory. An empty defender list means victory.
        /// </summary>
        public bool DefenderFubenAlive()
        {
            foreach (EnginePlayer player in manager.roomData.init_defenders)
            {
                foreach (EngineHero hero in player.heros)
                {
                    if (!hero.isDead && hero.enemyMustDead)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A wave is over when no hero of any defender with the same order is both alive and
        /// entered into battle. Heroes that have not entered are ignored, and the result is true
        /// when no defender has that order.
        /// </summary>
        public bool IsOrderOver(EngineHero dead)
        {
            foreach (EnginePlayer player in manager.roomData.init_defenders)
            {
                if (player.order == dead.order)
                {
                    foreach (EngineHero hero in player.heros)
                    {
                        if (!hero.isDead && hero.isEnterBattle)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        public bool DetectHeroBeKill(EngineHero hero,EngineExportOnceData onceData)
        {
            bool isDead = false;
            // A player-owned hero in the THE_LONE_RANGER camp that is not the current attacker is
            // never judged killed here, whatever its hp.
            if (hero.player.playerID > 0 && hero.logicCampType == CampType.THE_LONE_RANGER 
                && hero.player != manager.roomData.currentAttacker)
            {
                return false;
            }

            if (hero.heroAttribtueManager.hp <= 0)
            {
                // A hero at or below zero hp still survives while its own IsHeroUtlSkill is true.
                if (hero.IsHeroUtlSkill())
                {
                    isDead = false; 
                }
                else if (onceData.source.IsHeroUtlSkill() && hero == onceData.source.ConditionTarget)
                {
                    if (onceData.onceCast != null && onceData.onceCast.IsLastCast)
                    {
                        isDead = true;
                    }
                }
                else if (hero.speState == SpeState.FLOAT_BIG)
                {
                    if (onceData.onceCast != null && onceData.onceCast.IsLastCast)
                    {
                        isDead = true;
                    }
                }
                else
                {
                    isDead = true;
                }
            }

            return isDead;
        }

        /// <summary>
        /// Handles the scene's exchange request. The exchange happens only when the current skill
        /// is of Attack kind or not in progress, and the main hero can move; otherwise a
        /// "CommonLangue" message is popped and nothing changes.
        /// </summary>
        protected void OnExchangeTeam(object msg)
        {
            if (manager.mainPlayerHero.heroSkillManager.currentSkill.modelData.kind == (int)SkillKindEnum.Attack
                    || (! manager.mainPlayerHero.heroSkillManager.currentSkill.skilling))
            {
                if (! manager.mainPlayerHero.heroAttribtueManager.CanMove)
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("CommonLangue", "newguide2"));
                    return;
                }
                manager.roomData.AutoExchangeTeam(CampType.THE_LONE_RANGER, ExchangeTeamType.Request);
            }
            else
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("CommonLangue", "newguide1"));
            }
        }

        /// <summary>
        /// Running out of time counts as a loss in the guide dungeon.
        /// </summary>
        public void FightTimeOver()
        {
            manager.LoseFight();
        }
        /// <summary>
        /// FRIEND_NOT_SELF adds source to the caller's list at most once, so exclusiveHeros must be
        /// non-null for that case. Any target type not listed passes camp value 0.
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

        public void ExportEngineCheckData(EngineExportOnceData onceData)
        {

        }

        public void ExportEngineCheckSkillData(EngienSkill es)
        {

        }

        public object GetCheckBattleData()
        {
            return null;
        }

        /// <summary>
        /// Every revived hero gets AI and components activated, not only the main player's.
        /// </summary>
        public void ReBron(EngineHero engineHero)
        {
            engineHero.ReadyAndActiveAIWithComponents();
        }

		#endregion
	}
}

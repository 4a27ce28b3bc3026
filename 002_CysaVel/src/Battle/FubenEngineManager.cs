/*
 * Applies one battle mode's rules to the shared battle engine. RoomInit builds the path points,
 * loads up to three trigger collections from table data, sets the main hero, subscribes to the
 * team-exchange scene event and, when the current battle is a check battle, snapshots every hero.
 * RoomReady arms the triggers with callbacks that win, lose or drop a star, then enters the
 * attacker into battle. Each hero death goes through OnPVEHeroDead, which may switch the main
 * hero, release the next monster wave, or set pveOver and isWin. While checking, export and skill
 * records are appended with millisecond queue times, and GetCheckBattleData bundles them with
 * finished-hero data.
 */
namespace Battle
{
    using System.Collections.Generic;
    using Battle.Engine;
    using UnityEngine;

    public class FubenEngineManager : BattleTypeInterface
    {
        private double detectSpaceTime = 1;
        private double detectTimer = 0;
        private Vector3 lastDetectPos;

        /// <summary>
        /// These four lists are only filled while the current battle info reports IsCheckBattle,
        /// and GetCheckBattleData reads them back into the upload message.
        /// </summary>
        public List<CysaVel.PB.PlayerHeroData> playerHeroDatas = new List<CysaVel.PB.PlayerHeroData>();
        public List<CysaVel.PB.EnemyHeroData> enemyHeroDatas = new List<CysaVel.PB.EnemyHeroData>();
        public List<CysaVel.PB.CheckBattleExportData> exportDatas = new List<CysaVel.PB.CheckBattleExportData>();
        public List<CysaVel.PB.CheckBattleSkillData> skillDatas = new List<CysaVel.PB.CheckBattleSkillData>();

        /// <summary>
        /// Each collection stays null when the copy data's trigger id has no table model, so every
        /// use below checks for null first.
        /// </summary>
        public TriggerCollection winTriggers;
        public TriggerCollection loseTriggers;
        public TriggerCollection lostStarTriggers;

        /// <summary>
        /// Reads SceneManager.Instance.m_battleEngine on every access without caching, so each call
        /// reaches whatever engine the scene holds at that moment.
        /// </summary>
        public EngineManager manager
        {
            get
            {
                return SceneManager.Instance.m_battleEngine;
            }
        }

        /// <summary>
        /// Appends one Vector3 per entry of path_position_id, in list order, looking each point up
        /// by the scene's sence_res_id. Then each of the win, lose and lost-star trigger ids is
        /// looked up, and a TriggerCollection is built from its grammer_analyze only when a model
        /// exists.
        /// </summary>
        private void InitFubenPosData()
        {
            foreach (var pointId in manager.roomData.copyData.path_position_id)
            {
                var pos_model = DictScenePointManager.Instance.GetModel(manager.roomData.senceData.sence_res_id, pointId);
                manager.roomData.pveOrderPathPoints.Add(new Vector3(
                    pos_model.positionx, pos_model.PositionY, pos_model.positionz));
            }

            var model = manager.currentTableDataUtil.dictDataManager.dictTriggerCollection.GetModel(manager.roomData.copyData.win_trigger_collectoin_id);
            if (model != null)
            {
                winTriggers = new TriggerCollection();
                winTriggers.InitData(model.grammer_analyze);
            }

            model = manager.currentTableDataUtil.dictDataManager.dictTriggerCollection.GetModel(manager.roomData.copyData.lose_trigger_collectoin_id);
            if (model != null)
            {
                loseTriggers = new TriggerCollection();
                loseTriggers.InitData(model.grammer_analyze);
            }

            model = manager.currentTableDataUtil.dictDataManager.dictTriggerCollection.GetModel(manager.roomData.copyData.lost_trigger_collectoin_id);
            if (model != null)
            {
                lostStarTriggers = new TriggerCollection();
                lostStarTriggers.InitData(model.grammer_analyze);
            }
        }

        /// <summary>
        /// Triggers must exist before RoomReady arms them. InitAtkDefRelation reads init_attackers
        /// and init_defenders, so the room rosters must already be set when this runs.
        /// </summary>
        public void RoomInit()
        {
            this.InitFubenPosData();

            manager.roomData.SetMainHero(manager.roomData.currentAttacker.mainHero);

            CysaVel.SceneEventManager.Register(CysaVel.SceneEvent.Type.Battle_SceneToLogic_ExchangeTeam, this.OnExchangeTeam);

            this.InitAtkDefRelation();
        }

        public void ClearRoom()
        {
            // Unregisters the same OnExchangeTeam delegate that RoomInit registered, so a later
            // RoomInit does not leave a second subscription.
            CysaVel.SceneEventManager.UnRegister(CysaVel.SceneEvent.Type.Battle_SceneToLogic_ExchangeTeam, this.OnExchangeTeam);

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

        /// <summary>
        /// Each existing trigger collection gets its own callback. The attacker's FUBENReady runs
        /// only when PlayerEnterBattle accepts the attacker.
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

        public void OnLostStarTrigger(TriggerCollection trigger)
        {
            // Drops one star per firing but never below 1. For example, 3 becomes 2, and 1 stays
            // 1.
            manager.roomData.currentStar = System.Math.Max(1, manager.roomData.currentStar - 1);
        }

        public void RoomReady()
        {
            this.OnReadyFuben();
        }

        public void HeroDead(EngineHero dead)
        {
            this.OnPVEHeroDead(dead);
        }

        public void DetectBattleState()
        {
            this.DetectFubenBattleSpace();
        }

        private void DetectFubenBattleSpace()
        {

        }

        /// <summary>
        /// When the left-camp main hero dies and AutoExchangeTeam succeeds, the method returns
        /// early, so neither the wave check nor the battle-over check runs for that death.
        /// </summary>
        private void OnPVEHeroDead(EngineHero dead)
        {
            //自动切换主角
            if (dead.logicCampType == CampType.LEFT && dead.guid == manager.mainPlayerHero.guid)
            {
                if (manager.roomData.AutoExchangeTeam(CampType.THE_LONE_RANGER, ExchangeTeamType.HeroDead))//队友队伍自动切换到下个英雄
                {
                    return;
                }
            }

            if (dead.objType == ObjType.MONSTER)
            {
                // The dead monster's order identifies its wave. Once IsOrderOver reports no live
                // entered hero in that order, ExportOrderDeadBorn is called with that order.
                if (IsOrderOver(dead.order))//一波怪物死亡检测和出怪压入队列
                {
                    manager.exportDataUtil.ExportOrderDeadBorn(dead.order);
                }
            }

            if (IsFubenBattleOver())//检测玩家全部死亡
            {
                manager.pveOver = true;
                // curCopyData takes the heroId of the dead hero's LastAttacker.
                manager.curCopyData = dead.LastAttacker.heroId;
            }
        }

        /// <summary>
        /// The attacker side is checked first, so if both sides are dead in the same check the
        /// result is a loss (isWin false).
        /// </summary>
        public bool IsFubenBattleOver()
        {
            bool alive = AttackTeamMainHeroAlive();
            bool enemyAlive = DefenderFubenAlive();

            if (!alive)
            {
                manager.isWin = false;
                return true;//左边输了
            }
            if (!enemyAlive)
            {
                manager.isWin = true;
                return true;//右边输了
            }
            return false;
        }

        //检测主角存活
        public bool AttackTeamMainHeroAlive()
        {
            // True if any initial attacker's main hero is alive. Other heroes on the team do not
            // count, and an empty attacker list means a loss.
            foreach (var atker in manager.roomData.init_attackers)
            {
                if (!atker.mainHero.isDead)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Only heroes flagged enemyMustDead keep the defenders alive. If no such hero is alive, or
        /// none exists, the player wins.
        /// </summary>
        public bool DefenderFubenAlive()
        {
            foreach (var defender in manager.roomData.init_defenders)
            {
                foreach (var hero in defender.heros)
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
        /// Heroes that have not entered battle do not hold a wave open. An order that matches no
        /// defender returns true.
        /// </summary>
        public bool IsOrderOver(int order)
        {
            foreach (var defender in manager.roomData.init_defenders)
            {
                if (defender.order == order)
                {
                    foreach (var hero in defender.heros)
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

        //检测单个主角死亡,用于控制中修改死亡
        public bool CouldHeroRecover(EngineHero engineHero)
        {
            // Always false in this mode, so no hero is recovered here.
            return false;
        }

        //判断英雄死亡
        public bool DetectHeroBeKill(EngineHero hero, EngineExportOnceData onceData)
        {
            bool isKilled = false;
            if (hero.player.playerID > 0 && hero.logicCampType == CampType.LEFT && hero.player != manager.roomData.currentAttacker)
            {
                return false;
            }
            if (hero.heroAttribtueManager.hp <= 0)
            {
                if (hero.IsHeroUtlSkill())
                {
                    //挂机技能不会死
                    isKilled = false;
                }
                else if (onceData.source.IsHeroUtlSkill() && hero == onceData.source.ConditionTarget)
                {
                    //受挂机技能影响的死亡判定
                    if (onceData.onceCast != null)
                    {
                        if (onceData.onceCast.IsLastCast)
                        {
                            isKilled = true;
                        }
                    }
                }
                else if (hero.speState == SpeState.FLOAT_BIG)
                {
                    //大击飞英雄
                    if (onceData.onceCast != null)
                    {
                        if (onceData.onceCast.IsLastCast)
                        {
                            isKilled = true;
                        }
                    }
                }
                else
                {
                    isKilled = true;
                }
            }
            return isKilled;
        }

        //判断英雄是否安全，这是各种回血之后判断是否复活
        public void DetectHeroSafe(EngineHero hero)
        {

        }

        protected void OnExchangeTeam(object msg)
        {
            // A switch is refused, with a localized error, while the main hero is casting a skill
            // whose kind is not Attack or cannot move. Otherwise the request goes to
            // AutoExchangeTeam with the Request type.
            if (manager.mainPlayerHero.heroSkillManager.currentSkill.modelData.kind != (int)CysaVel.SkillKindEnum.Attack && manager.mainPlayerHero.heroSkillManager.currentSkill.skilling)
            {
                manager.exportDataUtil.ExportErrorMsg(LanguageManager.Instance.GetText("common", "skilling"));
                return;
            }
            if (!manager.mainPlayerHero.heroAttribtueManager.CanMove)
            {
                manager.exportDataUtil.ExportErrorMsg(LanguageManager.Instance.GetText("common", "dontmove"));
                return;
            }
            //切换到下一个
            manager.roomData.AutoExchangeTeam(CampType.THE_LONE_RANGER, ExchangeTeamType.Request);
        }

        //时间到了，时间结束
        public void FightTimeOver()
        {
            // Running out of time counts as a loss.
            manager.LoseFight();
        }

        /// <summary>
        /// Turns the target type into a camp mask for GetValidHerosByCamp. NONE returns an empty
        /// list and SELF returns only the source, so both skip the camp lookup. An unlisted type
        /// leaves the mask at 0.
        /// </summary>
        public List<EngineHero> GetValidHerosByTargetType(EngineHero source, TargetType targetType, List<EngineHero> exclusiveHeros)
        {
            var heros = new List<EngineHero>();
            int types = 0;
            switch (targetType)
            {
                case TargetType.NONE:
                    return heros;
                case TargetType.ALL:
                    types = (int)CampType.BOTH;
                    break;
                case TargetType.ENERMY:
                    types = source.enemyTypes;
                    break;
                case TargetType.FRIEND:
                    types = source.friendTypes;
                    break;
                case TargetType.FRIEND_NOT_SELF:
                    types = source.friendTypes;
                    // Adds the source to the caller's own exclusion list, which is changed in
                    // place, and only adds it once.
                    if (exclusiveHeros.IndexOf(source) == -1)
                    {
                        exclusiveHeros.Add(source);
                    }
                    break;
                case TargetType.SELF:
                    heros.Add(source);
                    return heros;
                default:
                    break;
            }

            return manager.GetValidHerosByCamp(types, exclusiveHeros);
        }

        /// <summary>
        /// Biography battles read the check flag from BiographyManager and all others from
        /// FubenManager. Player heroes record the model id, guid, player id and an attribute
        /// snapshot. Enemy heroes record copy_enemy_id and guid.
        /// </summary>
        private void InitAtkDefRelation()
        {
            //检测战斗计算获取
            if (manager.battleType == DictBattleTypeEnum.Biography)
            {
                if (!CysaVel.BiographyManager.Instance.CurFubenBattleInfo.IsCheckBattle)
                {
                    return;
                }
            }
            else
            {
                if (!CysaVel.FubenManager.Instance.CurBattleInfo.IsCheckBattle)
                {
                    return;
                }
            }

            foreach (var atk in manager.roomData.init_attackers)
            {
                foreach (var hero in atk.heros)
                {
                    CysaVel.PB.PlayerHeroData heroData = new CysaVel.PB.PlayerHeroData();
                    heroData.heroID = hero.modelData.id;
                    heroData.guid = hero.guid;
                    heroData.playerId = hero.player.playerID;
                    heroData.heroProp = hero.heroAttribtueManager.ClientToServerModel();

                    this.playerHeroDatas.Add(heroData);
                }
            }
            foreach (var def in manager.roomData.init_defenders)
            {
                foreach (var hero in def.heros)
                {
                    CysaVel.PB.EnemyHeroData heroData = new CysaVel.PB.EnemyHeroData();
                    heroData.enemyId = hero.copy_enemy_id;
                    heroData.guid = hero.guid;

                    this.enemyHeroDatas.Add(heroData);
                }
            }
        }

        public void ExportEngineCheckData(EngineExportOnceData onceData)
        {
            //检测战斗计算获取
            if (manager.battleType == DictBattleTypeEnum.Biography)
            {
                if (!CysaVel.BiographyManager.Instance.CurFubenBattleInfo.IsCheckBattle)
                {
                    return;
                }
            }
            else
            {
                if (!CysaVel.FubenManager.Instance.CurBattleInfo.IsCheckBattle)
                {
                    return;
                }
            }

            // When DataToServerModel returns null, nothing is recorded for that export.
            var data = onceData.DataToServerModel();
            if (data == null)
            {
                return;
            }
            //队列时间
            data.queueTime = (long)(manager.currentTimer * 1000);//服务器加上偏移量
            this.exportDatas.Add(data);
        }

        public void ExportEngineCheckSkillData(EngienSkill es)
        {
            //检测战斗计算获取
            if (manager.battleType == DictBattleTypeEnum.Biography)
            {
                if (!CysaVel.BiographyManager.Instance.CurFubenBattleInfo.IsCheckBattle)
                {
                    return;
                }
            }
            else
            {
                if (!CysaVel.FubenManager.Instance.CurBattleInfo.IsCheckBattle)
                {
                    return;
                }
            }
            
            CysaVel.PB.CheckBattleSkillData data = new CysaVel.PB.CheckBattleSkillData();
            data.guid = es.owner.guid;
            data.skillId = es.modelData.id;
            // seedTime stores the owner's randomSeed with the cast.
            data.seedTime = es.owner.randomSeed;
            //队列时间
            data.queueTime = (long)(manager.currentTimer * 1000);
            // lockEnemyGuid is set only when the owner has a ConditionTarget and otherwise stays
            // at the message default.
            if (es.owner.ConditionTarget != null)
            {
                data.lockEnemyGuid = es.owner.ConditionTarget.guid;
            }
            this.skillDatas.Add(data);
        }

        /// <summary>
        /// Returns null when this is not a check battle. finishedHeroData is written into the
        /// stored hero records at call time, using true for the player side and false for the enemy
        /// side, so it reflects the state when this is called.
        /// </summary>
        public object GetCheckBattleData()
        {
            //检测战斗计算获取
            if (manager.battleType == DictBattleTypeEnum.Biography)
            {
                if (!CysaVel.BiographyManager.Instance.CurFubenBattleInfo.IsCheckBattle)
                {
                    return null;
                }
            }
            else
            {
                if (!CysaVel.FubenManager.Instance.CurBattleInfo.IsCheckBattle)
                {
                    return null;
                }
            }

            CysaVel.PB.FubenBattleCheckData data = new CysaVel.PB.FubenBattleCheckData();

            foreach (var heroData in this.playerHeroDatas)
            {
                heroData.finishedHeroData = manager.roomData.GetFinishedHeroData(true, heroData.guid);
                data.playerHeroDatas.Add(heroData);
            }

            foreach (var heroData in this.enemyHeroDatas)
            {
                heroData.finishedHeroData = manager.roomData.GetFinishedHeroData(false, heroData.guid);
                data.enemyHeroDatas.Add(heroData);
            }

            data.exportDatas.AddRange(this.exportDatas);
            data.skillDatas.AddRange(this.skillDatas);

            return data;
        }

        /// <summary>
        /// Brings a hero back into play by readying it and activating its AI and components again.
        /// </summary>
        public void ReBron(EngineHero engineHero)
        {
            engineHero.ReadyAndActiveAIWithComponents();
        }
    }
}

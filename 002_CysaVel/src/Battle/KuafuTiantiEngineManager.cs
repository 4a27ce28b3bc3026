/*
 * Applies the cross-server ladder mode's rules to the shared battle engine. RoomInit sets the
 * attacker's main hero and, when the ladder battle info asks for a check, snapshots both rosters.
 * RoomReady sets the fight time limit, enters both attacker and defender, and switches the engine
 * to auto mode 2. Each death first tests whether either side has no live hero, then may switch a
 * wiped side's team, then may swap the attacker's leader. While checking, export and skill records
 * gain millisecond queue times, and GetCheckBattleData packs everything into an
 * ArenaBattleCheckData.
 */
namespace Battle
{
    using System.Collections.Generic;
    using Battle.Engine;

    public class KuafuTiantiEngineManager : BattleTypeInterface
    {
        /// <summary>
        /// Filled only when TiantiManager's BattleInfo reports IsCheckBattle. GetCheckBattleData
        /// reads these lists back.
        /// </summary>
        public List<CysaVel.PB.PlayerHeroData> playerHeroDatas = new List<CysaVel.PB.PlayerHeroData>();
        public List<CysaVel.PB.BattleHeroData> battleHeroDatas = new List<CysaVel.PB.BattleHeroData>();
        public List<CysaVel.PB.CheckBattleExportData> exportDatas = new List<CysaVel.PB.CheckBattleExportData>();
        public List<CysaVel.PB.CheckBattleSkillData> skillDatas = new List<CysaVel.PB.CheckBattleSkillData>();

        /// <summary>
        /// Reads SceneManager.Instance.m_battleEngine on every access without caching.
        /// </summary>
        public EngineManager manager
        {
            get
            {
                return SceneManager.Instance.m_battleEngine;
            }
        }

        public void InitPvpMainHero()
        {
            manager.roomData.SetMainHero(manager.roomData.currentAttacker.mainHero);
        }

        public void RoomInit()
        {
            this.InitPvpMainHero();

            InitAtkDefRelation();
        }

        private void OnReadyPVP()
        {
            // Each side is readied, with AI active, only if PlayerEnterBattle accepts it.
            if (manager.roomData.PlayerEnterBattle(manager.roomData.currentAttacker))
            {
                manager.roomData.currentAttacker.ReadyAndActiveAIWithComponents();
            }
            if (manager.roomData.PlayerEnterBattle(manager.roomData.currentDefencer))
            {
                manager.roomData.currentDefencer.ReadyAndActiveAIWithComponents();
            }

            //竞技场默认是自动
            manager.SetAuto(2);
        }

        public void RoomReady()
        {
            //战斗时间
            manager.SetFightOverTime(KuaFuManager.Instance.TiantiManager.BattleTotleTime);
            this.OnReadyPVP();
        }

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
        /// If either side has no live hero, the battle ends and the death needs no further
        /// handling. Otherwise, a side whose team is wiped tries AutoExchangeTeam on the dead
        /// hero's camp. Because &amp;&amp; binds tighter than ||, this covers the attacker and the
        /// defender separately. Failing that, an attacker with heroes still alive tries
        /// AutoExchangeTeamLeader.
        /// </summary>
        private void OnPVPHeroDead(EngineHero dead)
        {
            if (IsAreaBattleOver())//竞技场检测玩家全部死亡
            {
                manager.pveOver = true;
                return;
            }

            if (manager.roomData.currentAttacker.IsContainHero(dead) && IsAutoExchangeTeam(manager.roomData.currentAttacker)
                || manager.roomData.currentDefencer.IsContainHero(dead) && IsAutoExchangeTeam(manager.roomData.currentDefencer))
            {
                if (manager.roomData.AutoExchangeTeam(dead.logicCampType, ExchangeTeamType.HeroDead))//自动切换队伍
                {
                    return;
                }
            }

            if (manager.roomData.currentAttacker.IsContainHero(dead) && manager.roomData.currentAttacker.IsHaveHeroAlive() && manager.roomData.AutoExchangeTeamLeader(dead.logicCampType))//自动切换领导
            {
                return;
            }
        }

        /// <summary>
        /// A team switch is wanted only once the player has no hero alive.
        /// </summary>
        public bool IsAutoExchangeTeam(EnginePlayer player)
        {
            return !player.IsHaveHeroAlive();
        }

        //竞技场专用
        public bool IsAreaBattleOver()
        {
            // Attackers are checked first, and defenders are only checked while an attacker lives,
            // so a wipe of both sides counts as a loss.
            bool atkAlive = AttackTeamHeroAlive();
            if (!atkAlive)
            {
                manager.isWin = false;
                return true;//左边输了
            }

            bool defAlive = DefenceTeamHeroAlive();
            if (!defAlive)
            {
                manager.isWin = true;
                return true;//右边输了
            }

            return false;
        }

        //检测主角存活
        public bool AttackTeamMainHeroAlive()
        {
            // True if any initial attacker's main hero is not dead. An empty list gives false.
            foreach (var atker in manager.roomData.init_attackers)
            {
                if (!atker.mainHero.isDead)
                {
                    return true;
                }
            }

            return false;
        }

        public bool AttackTeamHeroAlive()
        {
            foreach (var atker in manager.roomData.init_attackers)
            {
                if (atker.IsHaveHeroAlive())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True if any initial defender's main hero is not dead. An empty list gives false.
        /// </summary>
        public bool DefenceTeamMainHeroAlive()
        {
            foreach (var defer in manager.roomData.init_defenders)
            {
                if (!defer.mainHero.isDead)
                {
                    return true;
                }
            }

            return false;
        }

        public bool DefenceTeamHeroAlive()
        {
            foreach (var defer in manager.roomData.init_defenders)
            {
                if (defer.IsHaveHeroAlive())
                {
                    return true;
                }
            }

            return false;
        }

        //判断英雄死亡
        public bool DetectHeroBeKill(EngineHero hero, EngineExportOnceData onceData)
        {
            // A hero dies as soon as hp reaches 0 or below, with no exception for skill type,
            // float state or last cast.
            return (hero.heroAttribtueManager.hp <= 0);
        }

        //判断英雄是否安全，这是各种回血之后判断是否复活
        public void DetectHeroSafe(EngineHero hero)
        {

        }

        public void FightTimeOver()
        {
            // Running out of the time limit is a loss.
            manager.LoseFight();
        }

        /// <summary>
        /// Turns the target type into a camp mask. NONE and SELF return at once. FRIEND_NOT_SELF
        /// adds the source, once, to the caller's exclusion list. An unlisted type leaves the mask
        /// at 0.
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
        /// Both sides are gated by the one TiantiManager flag. Attackers record model id, guid,
        /// player id and an attribute snapshot. Defenders become BattleHeroData with model id, guid
        /// and player id but no attributes.
        /// </summary>
        private void InitAtkDefRelation()
        {
            //检测战斗计算获取
            if (!KuaFuManager.Instance.TiantiManager.BattleInfo.IsCheckBattle)
            {
                return;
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
                    CysaVel.PB.BattleHeroData heroData = new CysaVel.PB.BattleHeroData();
                    heroData.heroID = hero.modelData.id;
                    heroData.guid = hero.guid;
                    heroData.playerId = hero.player.playerID;

                    this.battleHeroDatas.Add(heroData);
                }
            }
        }

        public void ExportEngineCheckData(EngineExportOnceData onceData)
        {
            //检测战斗计算获取
            if (!KuaFuManager.Instance.TiantiManager.BattleInfo.IsCheckBattle)
            {
                return;
            }

            // When DataToServerModel returns null, nothing is recorded.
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
            if (!KuaFuManager.Instance.TiantiManager.BattleInfo.IsCheckBattle)
            {
                return;
            }

            CysaVel.PB.CheckBattleSkillData data = new CysaVel.PB.CheckBattleSkillData();
            data.guid = es.owner.guid;
            data.skillId = es.modelData.id;
            data.seedTime = es.owner.randomSeed;
            //队列时间
            data.queueTime = (long)(manager.currentTimer * 1000);
            // lockEnemyGuid is set only when the skill owner has a ConditionTarget.
            if (es.owner.ConditionTarget != null)
            {
                data.lockEnemyGuid = es.owner.ConditionTarget.guid;
            }
            this.skillDatas.Add(data);
        }

        /// <summary>
        /// Returns null when this is not a check battle. finishedHeroData is filled on the stored
        /// records at call time, using true for attackers and false for defenders.
        /// </summary>
        public object GetCheckBattleData()
        {
            //检测战斗计算获取
            if (!KuaFuManager.Instance.TiantiManager.BattleInfo.IsCheckBattle)
            {
                return null;
            }

            CysaVel.PB.ArenaBattleCheckData data = new CysaVel.PB.ArenaBattleCheckData();

            foreach (var heroData in this.playerHeroDatas)
            {
                heroData.finishedHeroData = manager.roomData.GetFinishedHeroData(true, heroData.guid);
                data.playerHeroDatas.Add(heroData);
            }

            foreach (var heroData in this.battleHeroDatas)
            {
                heroData.finishedHeroData = manager.roomData.GetFinishedHeroData(false, heroData.guid);
                data.battleHeroDatas.Add(heroData);
            }

            data.exportDatas.AddRange(this.exportDatas);
            data.skillDatas.AddRange(this.skillDatas);

            return data;
        }

        public void ReBron(EngineHero engineHero)
        {
            // Brings a hero back into play by readying it and activating its AI and components
            // again.
            engineHero.ReadyAndActiveAIWithComponents();
        }
    }
}

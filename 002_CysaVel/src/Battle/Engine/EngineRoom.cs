/*
 * Holds the state of one battle room: each side's players built from input data, the players and
 * heroes now in battle, obstacles and safe areas. The expected call order is Init, then Ready,
 * then OrderUpdate repeatedly, and Clear to tear the room down. Init and Ready each hand off to
 * manager.battleTypeInterface as their last step. PlayerEnterBattle and PlayerExitBattle fill and
 * empty the per-camp hero dictionaries. A change to any of the four non-PEACE dictionaries marks
 * the cached update list dirty, and OrderUpdate rebuilds that list before it ticks the heroes. A
 * team swap changes the current attacker or defender index and puts the new player where the old
 * main hero stood.
 */
using System;
using System.Collections.Generic;
using Battle.Engine.InputData;
using UnityEngine;
using CysaVel.PB;

namespace Battle.Engine
{
    public class EngineRoom
    {
        public delegate void OnDead(EngineHero killer, EngineHero deader);
        /// <summary>
        /// OnCharactorDead raises this with the killer first and the dead hero second, before the
        /// battle type handles the death.
        /// </summary>
        public event OnDead onPreDeadHandler;

        public delegate void OnOrderOver(int orderNum);
        public event OnOrderOver onPostOrderDeadHandler;
        public event OnOrderOver onPostOrderBornHandler;

        public List<EngineSafeArea> safeAreas       = new List<EngineSafeArea>();

        /// <summary>
        /// Players in battle are keyed by objGuid: those with sceneNpcID above zero go in
        /// currentNpcs and the rest in currentBattleCells. currentPlayers keys the same players by
        /// playerID, so a player in battle sits in two of these dictionaries.
        /// </summary>
        protected Dictionary<long, EnginePlayer> currentBattleCells = new Dictionary<long, EnginePlayer>();
        protected Dictionary<long, EnginePlayer> currentNpcs        = new Dictionary<long, EnginePlayer>();
        protected Dictionary<long, EnginePlayer> currentPlayers     = new Dictionary<long, EnginePlayer>();

        public List<EngineObstacle> obstacles                       = new List<EngineObstacle>();

        /// <summary>
        /// Heroes in battle, keyed by hero guid; HeroEnterBattle adds a hero to the dictionary that
        /// matches its logicCampType. The PEACE dictionary is left out of OrderUpdate's tick list.
        /// </summary>
        public Dictionary<long, EngineHero> currentBattlingJingHeros  = new Dictionary<long, EngineHero>();
        public Dictionary<long, EngineHero> currentBattlingQiHeros    = new Dictionary<long, EngineHero>();
        public Dictionary<long, EngineHero> currentBattlingLiangHeros = new Dictionary<long, EngineHero>();
        public Dictionary<long, EngineHero> currentBattlingZhongliHeros = new Dictionary<long, EngineHero>();
        public Dictionary<long, EngineHero> currentBattlingPeaceHeros = new Dictionary<long, EngineHero>();

        /// <summary>
        /// Every player that Init builds for each side, in input order. currrentAttackerIndex and
        /// currentDefencerIndex index these lists, and the players stay here until Clear even while
        /// they are out of battle.
        /// </summary>
        public List<EnginePlayer> init_attackers                    = new List<EnginePlayer>();
        public List<EnginePlayer> init_defenders                    = new List<EnginePlayer>();

        public EngineManager manager;

        public long roomId;
        public string roomServerId;
        public int dataVersion;
        public long seed;
        public int senceID;
        public int copyID;
        /// <summary>
        /// Highest order seen by FubenOrderBorn; Init, Ready and Clear reset it to 0.
        /// </summary>
        public int currentOrder;
        /// <summary>
        /// Init and Ready reset this to 3; nothing else in this class changes it.
        /// </summary>
        public int currentStar;
        public List<Vector3> pveOrderPathPoints = new List<Vector3>();

        public EngineRoom(EngineManager manager)
        {
            this.manager = manager;
        }

        /// <summary>
        /// Looked up in the scene table by senceID on every access, with no caching.
        /// </summary>
        public DictScene.Model senceData
        {
             get
            {
               return manager.currentTableDataUtil.dictDataManager.dictScene.GetModel(senceID);
            }
        }

        public DictCopy.Model copyData
        {
            get
            {
                return manager.currentTableDataUtil.dictDataManager.dictCopy.GetModel(copyID);
            }
        }

        /// <summary>
        /// Builds a new list from the battle-cell dictionary on each call, so callers may change it
        /// without affecting the room. NPC players are not included.
        /// </summary>
        public List<EnginePlayer> currrentBattleCellList
        {
            get
            {
                return new List<EnginePlayer>(currentBattleCells.Values);
            }
        }

        /// <summary>
        /// Linear scan that returns the first obstacle whose inputGUID matches, or null when none
        /// does.
        /// </summary>
        public EngineObstacle GetObstacle(int inputGUID)
        {
            for (int i = 0; i < obstacles.Count; i++)
            {
                var obs = obstacles[i];
                if (obs.inputGUID == inputGUID)
                {
                    return obs;
                }
            }
            return null;
        }

        /// <summary>
        /// Asks the manager for the main hero's enemies, then lets RemoveUnConditionHero prune that
        /// list in place. Returns true when any enemy survives the pruning, so mainPlayerHero must
        /// be set.
        /// </summary>
        public bool MainHeroHasConditionEnemyExist
        {
			get
            {
				List<EngineHero> enemys = manager.GetValidHerosByTargetType(mainPlayerHero, TargetType.ENERMY);
				manager.RemoveUnConditionHero(ref enemys);
				if (enemys.Count > 0)
				{
					return true;
				}
				return false;
			}
		}

        /// <summary>
        /// All three conditions must hold. When manager.isAutoBattle is true and no main hero is
        /// set, reading mainPlayerHero.auto throws.
        /// </summary>
        public bool IsMainHeroAutoBattle
        {
            get
            {
                return manager.isAutoBattle && mainPlayerHero.auto && !mainPlayerHero.isFake;
            }
        }

        /// <summary>
        /// Same rule as IsMainHeroAutoBattle, but gated by manager.isBotnAutoBattle.
        /// </summary>
        public bool IsMainHeroBotnAutoBattle {
            get {
                return manager.isBotnAutoBattle && mainPlayerHero.auto && !mainPlayerHero.isFake;
            }
        }


        public EngineHero mainPlayerHero
        {
            get;
            protected set;
        }

        /// <summary>
        /// Also copies the hero's current LocalPosition into manager.lastLocaPosition, so hero must
        /// not be null.
        /// </summary>
        public void SetMainHero(EngineHero hero)
        {
            mainPlayerHero = hero;
            manager.lastLocaPosition = this.mainPlayerHero.LocalPosition;
        }

        /// <summary>
        /// ZHONGLI moves the attacker index and LIANG moves the defender index; any other camp is
        /// ignored. The index is not range-checked here, and currentAttacker and currentDefencer
        /// return null when it falls outside their list.
        /// </summary>
        public void ExchangeTeam(CampType campType, int newCurrentTeamIndex)
        {
            if (campType == CampType.ZHONGLI)
            {
                currrentAttackerIndex = newCurrentTeamIndex;
            }
            else if (campType == CampType.LIANG)
            {
                currentDefencerIndex = newCurrentTeamIndex;
            }
        }

        public int currrentAttackerIndex
        {
            get;
            private set;
        }

        /// <summary>
        /// Null when the index is out of range, for example index 1 with only one attacker.
        /// </summary>
        public EnginePlayer currentAttacker
        {
            get
            {
                if (currrentAttackerIndex >= 0 && currrentAttackerIndex < init_attackers.Count)
                {
                    return init_attackers[currrentAttackerIndex];
                }
                return null;
            }
        }

        public int currentDefencerIndex
        {
            get;
            private set;
        }

        public EnginePlayer currentDefencer
        {
            get
            {
                if (currentDefencerIndex >= 0 && currentDefencerIndex < init_defenders.Count)
                {
                    return init_defenders[currentDefencerIndex];
                }
                return null;
            }
        }

        /// <summary>
        /// StopRoomActive sets this; Ready and Clear clear it.
        /// </summary>
        public bool StopHeroAI
        {
            get;
            internal set;
        }

        /// <summary>
        /// currentOrder only rises: with currentOrder at 3, a player of order 2 leaves it at 3.
        /// FUBENReady runs only when the player was newly entered, but the born handler and the
        /// export also run for a player already in battle.
        /// </summary>
        public void FubenOrderBorn(EnginePlayer ep)
        {
            if (ep.order > currentOrder)
            {
                currentOrder = ep.order;
            }
            if (this.PlayerEnterBattle(ep))
            {
                ep.FUBENReady();
            }
            if (onPostOrderBornHandler != null)
            {
                onPostOrderBornHandler(ep.order);
            }
            manager.exportDataUtil.ExportOrderEnemyBorn(ep.order);
        }


        /// <summary>
        /// Nulls all three events first, so handlers attached before Init are dropped and must be
        /// added again afterwards. senceID is set before the safe areas are built because
        /// EngineSafeArea reads the scene through manager.roomData.
        /// </summary>
        public void Init(InputRoomData data)
        {
            roomId = data.roomId;
            dataVersion = data.dataVersion;
            senceID = data.senceID;
            this.copyID = data.copyID;

            this.onPostOrderDeadHandler = null;
            this.onPostOrderBornHandler = null;
            this.onPreDeadHandler = null;

            currentBattleCells.Clear();
            currentNpcs.Clear();
            currentBattlingJingHeros.Clear();
            currentBattlingQiHeros.Clear();
            currentBattlingLiangHeros.Clear();
            currentBattlingZhongliHeros.Clear();
            currentBattlingPeaceHeros.Clear();

            init_attackers.Clear();
            // Player ids start at 1 and restart for each side: two attackers get 1 and 2, and the
            // first defender gets 1 again.
            var player_id = 1;
            foreach (InputPlayerData attacker in data.attacker)
            {
                var player = new EnginePlayer(manager);
                player.InitData(attacker, player_id);
                init_attackers.Add(player);
                ++player_id;
            }

            init_defenders.Clear();
            player_id = 1;
            foreach (InputPlayerData defender in data.defender)
            {
                var player = new EnginePlayer(manager);
                player.InitData(defender, player_id);
                init_defenders.Add(player);
                ++player_id;
            }

            this.currentOrder = 0;
            this.currentStar = 3;
            pveOrderPathPoints.Clear();

            // init obstacles
            if (data.obstacles != null)
            {
                // New obstacles, like the safe areas below, are appended to the existing list.
                // Init does not empty either list, so Clear is what empties them between rooms.
                foreach (var o in data.obstacles)
                {
                    var obstacle = new EngineObstacle();
                    obstacle.InitData(o, manager);
                    this.obstacles.Add(obstacle);
                }
            }

            // 安全区y域
            List<DictSceneSafeArea.Model> sceneSafeAreas = manager.currentTableDataUtil.dictDataManager.dictSceneSafeArea.GetModelBySceneId(senceID);
            // One EngineSafeArea is built for each table row with this scene id.
            foreach (DictSceneSafeArea.Model safeArea in sceneSafeAreas)
            {
                var area = new EngineSafeArea(manager, safeArea.sence_safe_area_id);
                safeAreas.Add(area);
            }

            // current index
            currrentAttackerIndex = 0;
            currentDefencerIndex  = 0;

            // Runs last, so the battle type's RoomInit sees the players, obstacles and safe areas
            // already built.
            InitData();
        }

        /// <summary>
        /// Returns false without touching the heroes when the player was already in battle;
        /// otherwise every hero of the player enters.
        /// </summary>
        public bool PlayerEnterBattle(EnginePlayer player)
        {
            if (!PlayerSimpleEnterBattle(player))
                return false;

            foreach (var hero in player.heros)
            {
                HeroEnterBattle(hero);
            }

            return true;
        }

        public bool PlayerSimpleEnterBattle(EnginePlayer player)
        {
            // This runs before the duplicate check, so a repeat call still replaces the
            // currentPlayers entry for this playerID even though the method returns false.
            currentPlayers[player.playerID] = player;

            // A sceneNpcID above zero sends the player to currentNpcs and otherwise to
            // currentBattleCells; both dictionaries are keyed by objGuid.
            if (player.sceneNpcID > 0)
            {
                if (currentNpcs.ContainsKey(player.objGuid))
                {
                    return false;
                }
                
                currentNpcs.Add(player.objGuid, player);
            }
            else
            {
                if (currentBattleCells.ContainsKey(player.objGuid))
                {
                    return false;
                }

                currentBattleCells.Add(player.objGuid, player);
            }            

            return true;
        }

        public void PlayerExitBattle(EnginePlayer player)
        {
            // Heroes leave first. The player is then removed from the dictionary chosen by the
            // same sceneNpcID rule used on entry, and from currentPlayers.
            foreach (var hero in player.heros)
            {
                HeroExitBattle(hero);
            }

            if (player.sceneNpcID > 0)
            {
                currentNpcs.Remove(player.objGuid);
            }
            else
            {
                currentBattleCells.Remove(player.objGuid);
            }
            currentPlayers.Remove(player.playerID);
        }

        public void HeroEnterBattle(EngineHero hero)
        {
            // OnEnterBattle runs before the duplicate check, so it is called again for a hero
            // already in its camp dictionary.
            hero.OnEnterBattle();

            // Only JING, QI, ZHONGLI and LIANG heroes mark the update list dirty. PEACE heroes are
            // stored but never ticked by OrderUpdate, and a hero of any other camp is not stored
            // at all.
            if (hero.logicCampType == CampType.JING)
            {
                if (currentBattlingJingHeros.ContainsKey(hero.guid))
                {
                    return;
                }
                currentBattlingJingHeros.Add(hero.guid, hero);
                orderUpdateHeroChanged = true;
            }
            else if (hero.logicCampType == CampType.QI)
            {
                if (currentBattlingQiHeros.ContainsKey(hero.guid))
                {
                    return;
                }
                currentBattlingQiHeros.Add(hero.guid, hero);
                orderUpdateHeroChanged = true;
            }
			else if (hero.logicCampType == CampType.ZHONGLI)
			{
				if (currentBattlingZhongliHeros.ContainsKey(hero.guid))
				{
					return;
				}
				currentBattlingZhongliHeros.Add(hero.guid, hero);
				orderUpdateHeroChanged = true;
			}
            else if (hero.logicCampType == CampType.LIANG)
            {
                if (currentBattlingLiangHeros.ContainsKey(hero.guid))
                {
                    return;
                }
                currentBattlingLiangHeros.Add(hero.guid, hero);
                orderUpdateHeroChanged = true;
            }
            else if (hero.logicCampType == CampType.PEACE)
            {
                if (currentBattlingPeaceHeros.ContainsKey(hero.guid))
                {
                    return;
                }
                currentBattlingPeaceHeros.Add(hero.guid, hero);
            }
            else
            {
                return;
            }
        }
        /// <summary>
        /// Removes from the first camp dictionary that holds the guid. When no dictionary holds it,
        /// the dirty flag is left as it was, so a pending rebuild of the update list still runs.
        /// </summary>
        public void HeroExitBattle(EngineHero hero)
        {
            // OnLeaveBattle runs even when the hero is in none of the dictionaries.
            hero.OnLeaveBattle();

            if (currentBattlingJingHeros.ContainsKey(hero.guid))
            {
                orderUpdateHeroChanged = true;
                currentBattlingJingHeros.Remove(hero.guid);
                return;
            }

            if (currentBattlingQiHeros.ContainsKey(hero.guid))
            {
                orderUpdateHeroChanged = true;
                currentBattlingQiHeros.Remove(hero.guid);
                return;
            }

            if (currentBattlingZhongliHeros.ContainsKey(hero.guid))
            {
                orderUpdateHeroChanged = true;
                currentBattlingZhongliHeros.Remove(hero.guid);
                return;
            }

            if (currentBattlingLiangHeros.ContainsKey(hero.guid))
            {
                orderUpdateHeroChanged = true;
                currentBattlingLiangHeros.Remove(hero.guid);
                return;
            }

            // Removing a PEACE hero leaves the dirty flag alone because PEACE heroes are never in
            // the update list.
            if (currentBattlingPeaceHeros.ContainsKey(hero.guid))
            {
                currentBattlingPeaceHeros.Remove(hero.guid);
                return;
            }
        }

        /// <summary>
        /// Repeats Init's order and star resets, clears the AI stop flag, readies obstacles and
        /// turns on safe-area detection. The battle type's RoomReady comes last, after all of
        /// these.
        /// </summary>
        public void Ready()
        {
            currentOrder = 0;
            currentStar = 3;
            StopHeroAI = false;
            foreach(var obstacle in obstacles)
            {
                obstacle.Ready();
            }
            foreach(var area in safeAreas)
            {
                area.Ready();
            }

            OnReady0();
        }

        public void InitData()
        {
            manager.battleTypeInterface.RoomInit();
			
        }

        private void OnReady0()
        {
            manager.battleTypeInterface.RoomReady();
        }

        /// <summary>
        /// Pre-dead subscribers run before the battle type's HeroDead, so they see the room before
        /// that method handles the death.
        /// </summary>
        public void OnCharactorDead(EngineHero dead, EngineHero killer)
        {
            if (onPreDeadHandler != null)
            {
                onPreDeadHandler(killer, dead);
            }
            OnCharactorDead(dead);
        }

        public void OnCharactorDead(EngineHero dead)
        {
            manager.battleTypeInterface.HeroDead(dead);
        }

        /// <summary>
        /// battleTypeInterface is null-checked here, so Clear can run before any battle type is
        /// set. The battle type is cleared before any player is destroyed.
        /// </summary>
        public void Clear()
        {            
            roomId = -1;
            roomServerId = string.Empty;
            dataVersion = 0;
            seed = 0;
            senceID = -1;
            currentOrder = 0;
            StopHeroAI = false;
            mainPlayerHero = null;
            if (manager.battleTypeInterface != null) manager.battleTypeInterface.ClearRoom();

            foreach (var item in init_attackers)
            {
                item.Destroy();
            }
            init_attackers.Clear();

            foreach(var item in init_defenders)
            {
                item.Destroy();
            }
            init_defenders.Clear();

            foreach (EnginePlayer item in currentBattleCells.Values)
            {
                item.Destroy();
            }
            foreach (EnginePlayer item in currentNpcs.Values)
            {
                item.Destroy();
            }
            foreach (var item in this.safeAreas)
            {
                item.Clear();
            }
            this.safeAreas.Clear();

            foreach(var item in obstacles)
            {
                item.Clear();
            }
            obstacles.Clear();

            // The dictionaries are emptied only after their players have been destroyed above.
            currentBattleCells.Clear();
            currentNpcs.Clear();
            currentBattlingPeaceHeros.Clear();
            currentBattlingJingHeros.Clear();
            currentBattlingLiangHeros.Clear();
            currentBattlingQiHeros.Clear();
            currentBattlingZhongliHeros.Clear();

			onPostOrderDeadHandler = null;
			onPostOrderBornHandler = null;
			onPreDeadHandler = null;
		}

        /// <summary>
        /// HeroEnterBattle and HeroExitBattle set this flag whenever a non-PEACE dictionary
        /// changes, and OrderUpdate clears it when it rebuilds orderUpdateHeros.
        /// </summary>
        private bool orderUpdateHeroChanged = false;
        private List<EngineHero> orderUpdateHeros = new List<EngineHero>();

        /// <summary>
        /// Returns the live cached list, not a copy, so callers see it change when OrderUpdate
        /// rebuilds it.
        /// </summary>
        public List<EngineHero> OrderUpdateHeros
        {
            get
            {
                return orderUpdateHeros;
            }
        }

        /// <summary>
        /// Rebuilds the cached list only when the dirty flag is set, in JING, QI, LIANG, ZHONGLI
        /// order, and reuses the same list between changes. Each hero's OrderUpdate is then called
        /// in that order.
        /// </summary>
        public void OrderUpdate()
        {
            if (orderUpdateHeroChanged)
            {
                orderUpdateHeroChanged = false;
                orderUpdateHeros.Clear();
                orderUpdateHeros.AddRange(currentBattlingJingHeros.Values);
                orderUpdateHeros.AddRange(currentBattlingQiHeros.Values);
                orderUpdateHeros.AddRange(currentBattlingLiangHeros.Values);
                orderUpdateHeros.AddRange(currentBattlingZhongliHeros.Values);
            }
            // The loop runs over the cached list, not the dictionaries. A hero that enters or
            // leaves during this tick changes only the dictionaries and the flag, and the change
            // shows up in the list on the next call.
            for (int i = 0; i < orderUpdateHeros.Count; ++i)
            {
                orderUpdateHeros[i].OrderUpdate();
            }
        }

        /// <summary>
        /// Searches manager.roomData's attackers or defenders, as isAttack selects, for the hero
        /// with this guid. It copies that hero's hp, mp and anger, each cast to int, and its dead
        /// flag. When no hero matches, the result has hp, mp and anger of 0 and isDead true.
        /// </summary>
        internal FinishedHeroData GetFinishedHeroData(bool isAttack, long guid)
        {
            if (isAttack)
            {
                foreach (var engineplayer in this.manager.roomData.init_attackers)
                {
                    foreach (var eheroe in engineplayer.heros)
                    {
                        if (eheroe.guid == guid)
                        {
                            var finishedHeroe = new CysaVel.PB.FinishedHeroData();
                            finishedHeroe.hp =  (int)eheroe.heroAttribtueManager.hp;
                            finishedHeroe.mp = (int)eheroe.heroAttribtueManager.mp;
                            finishedHeroe.anger = (int)eheroe.heroAttribtueManager.anger;
                            finishedHeroe.isDead = eheroe.isDead;
                            return finishedHeroe;
                        }
                    }
                }
            }
            else
            {
                foreach (var engineplayer in this.manager.roomData.init_defenders)
                {
                    foreach (var eheroe in engineplayer.heros)
                    {
                        if (eheroe.guid == guid)
                        {
                            var finishedHeroe = new CysaVel.PB.FinishedHeroData();
                            finishedHeroe.hp = (int)eheroe.heroAttribtueManager.hp;
                            finishedHeroe.mp = (int)eheroe.heroAttribtueManager.mp;
                            finishedHeroe.anger = (int)eheroe.heroAttribtueManager.anger;
                            finishedHeroe.isDead = eheroe.isDead;
                            return finishedHeroe;
                        }
                    }
                }
            }
            var removedHeroe = new CysaVel.PB.FinishedHeroData();
            removedHeroe.hp = 0;
            removedHeroe.mp = 0;
            removedHeroe.anger = 0;
            removedHeroe.isDead = true;
            return removedHeroe;
        }

        /// <summary>
        /// True when any hero of any attacker is not dead; false when there are no attackers or no
        /// heroes. The break leaves only the inner loop, so the remaining players are still walked
        /// without changing the result.
        /// </summary>
        public bool AttackAlive()
        {
            bool alive = false;
            foreach (var engineplayer in this.init_attackers)
            {
                foreach(var hero in engineplayer.heros)
                {
                    if (!hero.isDead)
                    {
                        alive = true;
                        break;
                    }
                }
            }
            return alive;
        }

        /// <summary>
        /// Same check as AttackAlive, run over init_defenders.
        /// </summary>
        public bool DefenderAlive()
        {
            bool alive = false;
            foreach (var engineplayer in this.init_defenders)
            {
                foreach (var hero in engineplayer.heros)
                {
                    if (!hero.isDead)
                    {
                        alive = true;
                        break;
                    }
                }
            }
            return alive;
        }
        /// <summary>
        /// Handles only ZHONGLI. The first non-dead hero of the current attacker becomes the main
        /// hero, even if it already is, and the change is exported. Returns false when every hero
        /// is dead or for any other camp.
        /// </summary>
        public bool AutoExchangeTeamLeader(CampType campType)
        {
            if (campType == CampType.ZHONGLI)
            {
                foreach (var candHero in currentAttacker.heros)
                {
                    if (candHero.isDead)
                        continue;

                    this.SetMainHero(candHero);
                    this.manager.exportDataUtil.ExportExchangeMainHero();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Swaps the camp's active player to the other of the first two slots and places the new
        /// main hero where the old one stood.
        /// </summary>
        public bool AutoExchangeTeam(CampType campType, ExchangeTeamType exchangeType = ExchangeTeamType.HeroDead)
        {
            List<EnginePlayer> campTeam = null;
            int currentIndex = -1;
            if (campType == CampType.ZHONGLI)
            {
                campTeam = manager.roomData.init_attackers;
                currentIndex = manager.roomData.currrentAttackerIndex;
            }
            else if (campType == CampType.LIANG)
            {
                campTeam = manager.roomData.init_defenders;
                currentIndex = manager.roomData.currentDefencerIndex;
            }
            else
            {
                return false;
            }
            // Index 0 goes to 1 and any other index goes to 0, so only the first two players
            // alternate. With three players and index 2, the next index is 0.
            int newIndex = -1;
            if (currentIndex == 0)
            {
                newIndex = 1;
            }
            else
            {
                newIndex = 0;
            }
            // Returns false when the partner slot does not exist: a one-player team at index 0
            // asks for index 1, which is greater than 0. It also returns false when the partner's
            // main hero is dead. Nothing has changed yet at either return.
            if (newIndex > campTeam.Count - 1)
            {
                return false;
            }
            if (campTeam[newIndex].mainHero.isDead)
            {
                return false;
            }
            // The position, facing and follow spot are read before the old player is cleared and
            // leaves battle, then applied to the new heroes below.
            Vector3 mainHeroLocalPosition = campTeam[currentIndex].mainHero.LocalPosition;
            Vector3 mainHeroForward = campTeam[currentIndex].mainHero.Forward;
            Vector3 subHeroPosition = campTeam[currentIndex].mainHero.GetFollowPosition(0, PositionType.FAR, 1.5f);

            EnginePlayer oldPlayer = campTeam[currentIndex];

            // The old player leaves before the index changes. For ZHONGLI, the main hero is then
            // reset from the new currentAttacker before the new player enters.
            campTeam[currentIndex].Clear();
            manager.roomData.PlayerExitBattle(campTeam[currentIndex]);
            manager.roomData.ExchangeTeam(campType, newIndex);
            if (campType == CampType.ZHONGLI)
            {
                manager.roomData.SetMainHero(manager.roomData.currentAttacker.mainHero);
            }
            manager.roomData.PlayerEnterBattle(campTeam[newIndex]);
            campTeam[newIndex].ReadyAndActiveAIWithComponents();

            // Placement comes after ReadyAndActiveAIWithComponents, so these are the last
            // positions written here. The second hero, if there is one, takes the follow spot.
            campTeam[newIndex].mainHero.LocalPosition = mainHeroLocalPosition;
            campTeam[newIndex].mainHero.Forward = mainHeroForward;
            if (campTeam[newIndex].heros.Count > 1)
            {
                campTeam[newIndex].heros[1].LocalPosition = subHeroPosition;
            }
            this.manager.exportDataUtil.ExportExchangeTeam(campType == CampType.THE_LONE_RANGER, exchangeType, oldPlayer, campTeam[newIndex]);

            // The new team's main hero casts its exchange skill only when it owns that skill id.
            // The second hero uses CastSpaceSkill, and only when it is alive.
            if (campTeam[newIndex].mainHero.heroSkillManager.skills.ContainsKey(campTeam[newIndex].mainHero.modelData.fubenExchangeHeroSkillID))
            {
                campTeam[newIndex].mainHero.SimpleCastSkill(campTeam[newIndex].mainHero.heroSkillManager.skills[campTeam[newIndex].mainHero.modelData.fubenExchangeHeroSkillID]);
            }
            if (campTeam[newIndex].heros.Count > 1 && !campTeam[newIndex].heros[1].isDead)
            {
                if (campTeam[newIndex].heros[1].heroSkillManager.skills.ContainsKey(campTeam[newIndex].heros[1].modelData.fubenExchangeHeroSkillID))
                {
                    campTeam[newIndex].heros[1].CastSpaceSkill(campTeam[newIndex].heros[1].heroSkillManager.skills[campTeam[newIndex].heros[1].modelData.fubenExchangeHeroSkillID]);
                }
            }
            return true;
        }

        public void OnDrawGizmos()
        {
            foreach (var obs in this.obstacles)
            {
                obs.OnDrawGizmos();
            }

            foreach (var area in this.safeAreas)
            {
                area.OnDrawGizmos();
            }
        }

        /// <summary>
        /// Sets StopHeroAI, resets the main hero's clicked and pressed skill ids to -1 and zeroes
        /// its target direction. Living heroes on both sides lose AI unless they are in the
        /// ATTACKING state, so an attack already under way keeps its AI. mainPlayerHero must be
        /// set.
        /// </summary>
        public void StopRoomActive()
        {
            StopHeroAI = true;
            this.mainPlayerHero.heroSkillManager.clickedSkillId = -1;
            this.mainPlayerHero.heroSkillManager.pressedSkillId = -1;
            this.mainPlayerHero.logicTargetDir = Vector3.zero;
            foreach(var engineplayer in init_attackers)
            {
                foreach(var hero in engineplayer.heros)
                {
                    if (!hero.isDead)
                    {
                        if (hero.heroInterface.GetCurrentStateType() != HeroState.ATTACKING)
                        {
                            hero.AIActive = false;
                        }
                    }
                }
            }
            foreach(var engineplayer in init_defenders)
            {
                foreach(var hero in engineplayer.heros)
                {
                    if (!hero.isDead)
                    {
                        if (hero.heroInterface.GetCurrentStateType() != HeroState.ATTACKING)
                        {
                            hero.AIActive = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// copyId falls back to -1 when no copy model exists for copyID. The heroes of every player
        /// are flattened into the attacker and defender lists, and reading mainHeroGUID needs a
        /// main hero.
        /// </summary>
        public CysaVel.InstRoomData DataToClientModel()
        {
            var clientData = new CysaVel.InstRoomData();
            clientData.roomId = this.roomId;
            clientData.sceneID = this.senceID;
            if (this.copyData != null)
            {
                clientData.copyId = this.copyData.copyid;
            }
            else
            {
                clientData.copyId = -1;
            }
            foreach(var attacker in init_attackers)
            {
                clientData.attacker.AddRange(attacker.heros);
            }
            foreach (var defender in init_defenders)
            {
                clientData.defender.AddRange(defender.heros);
            }

            foreach (var obstacle in obstacles)
            {
                clientData.obstacles.Add(obstacle);
            }

            clientData.mainHeroGUID = this.mainPlayerHero.guid;
            return clientData;
        }

        /// <summary>
        /// Looks only in currentBattleCells by objGuid, so NPC players are not found here; returns
        /// null when the guid is absent.
        /// </summary>
        internal EnginePlayer GetBattleCellByServerGuid(long guid)
        {
            if (currentBattleCells.ContainsKey(guid))
            {
                return currentBattleCells[guid];
            }
            return null;
        }

        /// <summary>
        /// Looks only in currentNpcs by objGuid; returns null when the guid is absent.
        /// </summary>
        internal EnginePlayer GetNpcBattleCellByLocalGuid(long guid)
        {
            if (currentNpcs.ContainsKey(guid))
            {
                return currentNpcs[guid];
            }
            return null;
        }

        /// <summary>
        /// currentPlayers holds both NPC and non-NPC players by playerID; returns null when the id
        /// is absent.
        /// </summary>
        internal EnginePlayer GetBattleCellByServerPlayerID(long playerID)
        {
            if (currentPlayers.ContainsKey(playerID))
            {
                return currentPlayers[playerID];
            }
            return null;
        }
    }
}

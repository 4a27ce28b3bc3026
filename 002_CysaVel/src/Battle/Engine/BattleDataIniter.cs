/*
 * Builds the InputRoomData that starts a battle, with one static builder for each battle mode.
 * Each builder sets the scene, zeroes roomId and dataVersion, fills the attacker and defender
 * lists of InputPlayerData with InputHeroData, and adds copy obstacles where the mode has them.
 * Copy builders first load the copy's enemy table, then read copy and scene rows from
 * DictDataManager and compose GetRoomEnemyDataByCopyId, GetLocalInputPlayerData and
 * GetMainPlayerData. Arena, tianti, breakthrough and champions builders pass a seeded RandomUtil
 * to their manager's battle info and take the player lists it prepares. One generator is shared
 * through each build, so its seed source and the order in which the two sides are built decide
 * what each side draws.
 */
using System.Collections.Generic;
using UnityEngine;
using Battle.Engine.InputData;
using CysaVel;

namespace Battle.Engine
{
    /// <summary>
    /// Holds no state, and all members are static. The singletons it reads (DictDataManager,
    /// UserManager, SceneManager and the mode managers) must already hold the current player, team
    /// and battle info before a builder runs.
    /// </summary>
    public class BattleDataIniter
    {
        #region Client Data
        //原地图刷怪数据
        static internal InputRoomData GetNewGuideCopyData(int attackCopyID, int defencCopyID)
        {
            // Builds a battle where both sides come from copy enemy tables. The enemies of
            // attackCopyID become player-controlled attackers, and the enemies of defencCopyID are
            // the defenders. The obstacles come from defencCopyID.
            var dictManager = DictDataManager.Instance;
            var copyData = dictManager.dictCopy.GetModel(defencCopyID);
            var sceneData = dictManager.dictScene.GetModel(copyData.copy_senceID);
            // The enemy table is loaded under a fixed key, not one built from a copy ID as the
            // other copy builders do. It has to be loaded before GetRoomEnemyDataByCopyId reads
            // enemies below.
            DictCopyEnemyManager.Instance.Load("90002", null, true);
            //构造数Client
            InputRoomData data                      = new InputRoomData();
            data.roomId                             = 0;
            data.dataVersion                        = 0;
            data.senceID                            = copyData.copy_senceID;
            data.copyID                             = defencCopyID;

            RandomUtil randomUtil                   = new RandomUtil();
            // Seeded from the clock, so hero seeds differ from run to run. This battle therefore
            // cannot be rebuilt with the same seeds, unlike GetCopyData, which seeds from the
            // battle info.
            randomUtil.SetSeed(System.DateTime.Now.Ticks);
            data.attacker                           = GetRoomEnemyDataByCopyId(attackCopyID, dictManager, randomUtil);
            // index runs across every hero of every attacker player rather than per player. Both
            // the MAIN/TEAM_MEMBER alternation and heroTeamPos carry on from one player to the
            // next. Example: a first player with two heroes and a second with one gives positions
            // 0, 1, 2 and classes MAIN, TEAM_MEMBER, MAIN.
            int index = 0;
            foreach (var attacker in data.attacker)
            {
                foreach (var hero in attacker.heroDatas)
                {
                    if (index % 2 == 0)
                    {
                        hero.aiClass = AIClass.MAIN;
                    }
                    else
                    {
                        hero.aiClass = AIClass.TEAM_MEMBER;
                    }
                    // The enemy heroes are turned into player units on the lone ranger camp. They
                    // get fixed full mana and a very large health pool, overriding what the enemy
                    // table gave them.
                    hero.objType = ObjType.PLAYER;
                    hero.logicCampType = CampType.THE_LONE_RANGER;
                    hero.heroTeamPos = (HeroTeamPos)(index++);
                    hero.maxmp = 1000;
                    hero.mp = 1000;
                    hero.maxhp = new InputHeroAttribute(99999999d);
                    hero.hp = 99999999;
                }
            }
            // Defenders are built after the attackers from the same RandomUtil, so their hero
            // seeds continue the sequence the attackers started.
            data.defender                           = GetRoomEnemyDataByCopyId(defencCopyID, dictManager, randomUtil);

            data.obstacles                          = new List<InputObstacleData>();

            //刷怪
            var copyObstacles = dictManager.dictCopyObstacle.GetList_enemy(defencCopyID);
            foreach (var copyObstacle in copyObstacles)
            {
                // Each obstacle row of the copy becomes one InputObstacleData. The object is added
                // to the list before its fields are filled, which works because the list holds the
                // reference. With no rows, obstacles is an empty list, not null.
                var inputObstacleData = new InputObstacleData();
                data.obstacles.Add(inputObstacleData);

                inputObstacleData.inputGUID     = copyObstacle.copy_obstacle_id;
                inputObstacleData.initState     = copyObstacle.init_state;
                inputObstacleData.obstacleID    = copyObstacle.obstacle_id;
                inputObstacleData.positionID    = copyObstacle.position_id;
            }
            return data;
        }
        //静态副本数据
        static public InputRoomData GetCopyData(int copyID)
        {
            // Builds a single-player copy battle: the local player's team attacks and the copy's
            // enemies defend.
            var dictManager                         = DictDataManager.Instance;
            var copyData                            = dictManager.dictCopy.GetModel(copyID);
            var sceneData                           = dictManager.dictScene.GetModel(copyData.copy_senceID);
            // The copy's enemies are read from its own table, as the other copy modes load theirs.
            DictCopyEnemyManager.Instance.Load(copyID.ToString(), null, true);
            //构造数Client
            InputRoomData data                      = new InputRoomData();
            data.roomId                             = 0;
            data.dataVersion                        = 0;
            data.senceID                            = copyData.copy_senceID;
            data.copyID                             = copyID;

            RandomUtil randomUtil                   = new RandomUtil();
            // Seeded from the current copy battle info, so the same seed, team and enemy list give
            // the same hero seeds. The attacker must be built before the defender, because each
            // hero takes the next value of this generator.
            randomUtil.SetSeed(CysaVel.FubenManager.Instance.CurBattleInfo.BattleSeed);
            data.attacker                           = GetLocalInputPlayerData(dictManager, sceneData, copyData, randomUtil);
            data.defender                           = GetRoomEnemyDataByCopyId(copyID, dictManager, randomUtil);

            data.obstacles                          = new List<InputObstacleData>();

            //刷怪
            var copyObstacles                       = dictManager.dictCopyObstacle.GetList_enemy(copyID);
            // Obstacles come from the same copy ID as the enemies.
            foreach (var copyObstacle in copyObstacles)
            {
                var inputObstacleData               = new InputObstacleData();
                data.obstacles.Add(inputObstacleData);

                inputObstacleData.inputGUID         = copyObstacle.copy_obstacle_id;
                inputObstacleData.initState         = copyObstacle.init_state;
                inputObstacleData.obstacleID        = copyObstacle.obstacle_id;
                inputObstacleData.positionID        = copyObstacle.position_id;        
            }
            return data;
        }

        public static InputRoomData  GetBiographyCopyData(int copyID)
        {
            // Same build as GetCopyData; only the tables it loads and the seed source differ.
            var dictManager = DictDataManager.Instance;
            var copyData = dictManager.dictCopy.GetModel(copyID);
            var sceneData = dictManager.dictScene.GetModel(copyData.copy_senceID);
            // The copy's enemies and their attributes are read from its own tables, as the team copy loads them.
            DictCopyEnemyManager.Instance.Load(copyID.ToString(), null, true);
            // Also loads the common attribute table keyed by the copy ID, passing false as the
            // last argument where the enemy load passes true.
            DictCommonAttributeManager.Instance.Load("copy_enemy_" + copyID, null, false);
            //构造数Client
            InputRoomData data = new InputRoomData();
            data.roomId = 0;
            data.dataVersion = 0;
            data.senceID = copyData.copy_senceID;
            data.copyID = copyID;

            RandomUtil randomUtil = new RandomUtil();
            // The seed comes from BiographyManager's current battle info rather than from
            // FubenManager's.
            randomUtil.SetSeed(CysaVel.BiographyManager.Instance.CurFubenBattleInfo.BattleSeed);
            data.attacker = GetLocalInputPlayerData(dictManager, sceneData, copyData, randomUtil);
            data.defender = GetRoomEnemyDataByCopyId(copyID, dictManager, randomUtil);

            data.obstacles = new List<InputObstacleData>();

            //刷怪
            var copyObstacles = dictManager.dictCopyObstacle.GetList_enemy(copyID);
            foreach (var copyObstacle in copyObstacles)
            {
                var inputObstacleData = new InputObstacleData();
                data.obstacles.Add(inputObstacleData);

                inputObstacleData.inputGUID = copyObstacle.copy_obstacle_id;
                inputObstacleData.initState = copyObstacle.init_state;
                inputObstacleData.obstacleID = copyObstacle.obstacle_id;
                inputObstacleData.positionID = copyObstacle.position_id;
            }
            return data;
        }

        static public InputRoomData GetTeamCopyData(int pre_SceneID, int target_SceneID, int copyID)
        {
            // Starts from GetMainPlayerData, so the room holds only the local main player as
            // attacker and an empty defender list. No copy enemies are loaded or added here, only
            // the copy's obstacles.
            var inputData                               = GetMainPlayerData(pre_SceneID, target_SceneID);
            inputData.copyID                            = copyID;
            var dictManager                             = DictDataManager.Instance;

            inputData.obstacles                         = new List<InputObstacleData>();

            //刷怪
            var copyObstacles                           = dictManager.dictCopyObstacle.GetList_enemy(copyID);
            foreach (var copyObstacle in copyObstacles)
            {
                var inputObstacleData                   = new InputObstacleData();
                inputData.obstacles.Add(inputObstacleData);

                inputObstacleData.inputGUID             = copyObstacle.copy_obstacle_id;
                inputObstacleData.initState             = copyObstacle.init_state;
                inputObstacleData.obstacleID            = copyObstacle.obstacle_id;
                inputObstacleData.positionID            = copyObstacle.position_id;
            }
            return inputData;
        }

        static public List<InputPlayerData> GetLocalInputPlayerData(DictDataManager dictManager, DictScene.Model senceData, DictCopy.Model copyData, RandomUtil randomUtil)
        {
            // Turns the current team (slot number to hero ID, slots 0 to 3) into one or two
            // InputPlayerData entries. Slots 0 and 1 go to the first player, and reaching slot 2
            // creates a second player that receives slots 2 and 3. A team with slot 3 but no slot
            // 2 therefore keeps that hero in the first player.
            List<InputPlayerData> result                          = new List<InputPlayerData>();
            InputPlayerData player                                = new InputPlayerData();
            result.Add(player);
            player.playerId                             = CysaVel.NetManager.Instance.playerID;
            player.guid                                 = SceneManager.Instance.m_battleEngine.GetUniquedId;
            player.level                                = CysaVel.UserManager.Instance.CurPlayerLevel;
            player.playerName                           = CysaVel.UserManager.Instance.CurPlayer != null ? "name team1:" + CysaVel.UserManager.Instance.CurPlayer.NickName : "name team1:??";
            player.heroDatas                            = new List<InputHeroData>();

            //只组装我方英雄
            var myTeamHero                              = player;
            var team                                    = CysaVel.UserManager.Instance.CurPlayerTeam;
            // index counts only filled slots and picks the born position, while heroTeamPos uses
            // the slot number itself. Example: a team with slots 0 and 3 puts hero 0 at
            // born_position_id[0] with position 0, and hero 3 at born_position_id[1] with position
            // 3. born_position_id needs at least as many entries as there are filled slots.
            int index                                   = 0;
            for (int i = 0; i < 4; i++)
            {
                if (!team.ContainsKey(i))
                    continue;

                //如果是第二队 则针对第二队另外创建player
                if (i == 2)
                {
                    var secondTeamPlayer                    = new InputPlayerData();
                    result.Add(secondTeamPlayer);
                    secondTeamPlayer.playerId               = CysaVel.NetManager.Instance.playerID;
                    secondTeamPlayer.guid                   = SceneManager.Instance.m_battleEngine.GetUniquedId;
                    secondTeamPlayer.level                  = CysaVel.UserManager.Instance.CurPlayerLevel;
                    secondTeamPlayer.playerName             = CysaVel.UserManager.Instance.CurPlayer != null ? "name team2:" + CysaVel.UserManager.Instance.CurPlayer.NickName : "name team1:??";
                    secondTeamPlayer.heroDatas              = new List<InputHeroData>();
                    myTeamHero                              = secondTeamPlayer;
                }

                int heroId                                  = team[i];
                // Each filled slot, in slot order, takes one generator value scaled by
                // uint.MaxValue and cast to long as its seed. Adding or removing a slot shifts
                // every later seed, including those of the defenders built afterwards from the
                // same generator.
                var heroData                                = DataUtil.GetInputHeroData(heroId, (long)(randomUtil.value * uint.MaxValue));
                myTeamHero.heroDatas.Add(heroData);
                // Even slots lead as MAIN and odd slots follow as TEAM_MEMBER.
                if (i % 2 == 0)
                {   
                    heroData.heroTeamPos                    = (HeroTeamPos)i;
                    heroData.aiClass                        = AIClass.MAIN;
                }
                else
                {
                    heroData.heroTeamPos                    = (HeroTeamPos)i;
                    heroData.aiClass                        = AIClass.TEAM_MEMBER;
                }

                //出生点
                int positionId                              = heroId;
                // The born point is looked up in the scene's resource by the copy's born position
                // ID, and its coordinates and Y rotation are copied to the hero.
                var point                                   = DictScenePointManager.Instance.GetModel(senceData.sence_res_id, copyData.born_position_id[index]);
                heroData.positionX                          = point.positionx;
                heroData.positionY                          = point.PositionY;
                heroData.positionZ                          = point.positionz;
                heroData.EulerY                             = point.eluery;
                index++;
            }
            return result;
        }
        #endregion

        #region Room Data
        static public List<InputPlayerData> GetRoomEnemyDataByCopyId(int copyId, DictDataManager dictManager, RandomUtil randomUtil)
        {
            // Groups a copy's enemies into one InputPlayerData per order, numbered from 1 up to
            // the highest order found.
            var copyData                            = dictManager.dictCopy.GetModel(copyId);
            var sceneData                           = dictManager.dictScene.GetModel(copyData.copy_senceID);
            List<InputPlayerData> result            = new List<InputPlayerData>();

            var enemyData                           = DictCopyEnemyManager.Instance.GetList_enemy(copyId);
            // orderLen starts at 1, so a copy with no enemies still yields one player with an
            // empty hero list. Orders with no enemies between 1 and the highest also yield empty
            // players. Example: enemies with orders 1 and 3 give three players, the second with no
            // heroes.
            int orderLen                            = 1;
            foreach (var enemy in enemyData)
            {
                if (enemy.order > orderLen)
                    orderLen                        = enemy.order;
            }
            
            for (int i = 1; i <= orderLen; i++)
            {
                // Both lists are read per order. The enemy manager must already have this copy's
                // table loaded, which the copy builders do before calling here.
                var enemys                          = DictCopyEnemyManager.Instance.GetList_order_enemy(copyId, i);
                var copyOrders                      = dictManager.dictCopyOrder.GetList_copy_order(copyId, i);

                InputPlayerData player              = new InputPlayerData();
                // Copy players get playerId -1 and a name built from copy ID and order, for
                // example "copy 1001|2" for order 2 of copy 1001.
                player.playerId                     = -1;
                player.guid                         = SceneManager.Instance.m_battleEngine.GetUniquedId;
                player.playerName                   = "copy " + copyId + "|" + i;
                // Only the first copy order row for this order is kept; with none, copyOrderID is
                // -1.
                if (copyOrders.Count > 0)
                    player.copyOrderID              = copyOrders[0].copy_order_id;
                else
                    player.copyOrderID              = -1;
                player.heroDatas                    = new List<InputHeroData>();
                foreach (var enemy in enemys)
                {
                    var hero                        = DataUtil.GetInputHeroData(enemy);
                    // Each enemy takes the next generator value, order by order and then in list
                    // order. Changing the enemy table's order or content changes the seeds of
                    // every later enemy.
                    hero.randomSeed                 = (long)(randomUtil.value * uint.MaxValue);
                    hero.aiClass                    = AIClass.COPY_ENMEY;

                    //出生点
                    var point                       = DictScenePointManager.Instance.GetModel(sceneData.sence_res_id, enemy.position_id);
                    // Enemies are placed by their own position_id in the scene resource, not by
                    // the copy's born positions.
                    hero.positionX                  = point.positionx;
                    hero.positionY                  = point.PositionY;
                    hero.positionZ                  = point.positionz;
                    hero.EulerY                     = point.eluery;
                    player.heroDatas.Add(hero);
                }

                result.Add(player);
            }
            return result;
        }

        /// <summary>
        /// 获取竞技场数据
        /// </summary>
        /// <returns></returns>
        static public InputRoomData GetArenaBattleData()
        {
            // Builds an arena battle from ArenaManager's current battle info. The scene comes from
            // config, and both sides are prepared by the battle info.
            InputRoomData sourceData = new InputRoomData();
            sourceData.senceID = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.ArenaBattleSceneId);
            sourceData.roomId = 0;
            sourceData.dataVersion = 0;
            // These empty lists are replaced below by whatever the battle info's AttactPlayer and
            // AttactedPlayer return.
            sourceData.attacker = new List<InputPlayerData>();
            sourceData.defender = new List<InputPlayerData>();
            sourceData.attacker = new List<InputPlayerData>();

            //生成随机种子
            RandomUtil PKRondom = new RandomUtil();
            // Both sides share the battle info's Randomseed. The attacked side is set up first and
            // consumes the first values, so swapping the two Set calls changes the values each
            // side receives.
            PKRondom.SetSeed(ArenaManager.Instance.CurArenaInfo.BattleInfo.Randomseed);

            //两个信息进行随机数设置以便之后的属性随机数产生一致
            ArenaManager.Instance.CurArenaInfo.BattleInfo.SetAttactedPlayerAndHeros(ArenaManager.Instance.CurArenaInfo.BattleInfo.attackedPlayerInfo, PKRondom);
            ArenaManager.Instance.CurArenaInfo.BattleInfo.SetAttactPlayerAndHeros(ArenaManager.Instance.CurArenaInfo.BattleInfo.attackPlayerInfo, PKRondom);

            sourceData.attacker = ArenaManager.Instance.CurArenaInfo.BattleInfo.AttactPlayer;
            sourceData.defender = new List<InputPlayerData>();
            sourceData.defender = ArenaManager.Instance.CurArenaInfo.BattleInfo.AttactedPlayer;

            return sourceData;
        }

        static public InputRoomData GetKuafuTiantiBattleData()
        {
            // Same build as GetArenaBattleData, reading scene, seed and both sides from
            // KuaFuManager's tianti battle info.
            InputRoomData sourceData = new InputRoomData();
            sourceData.senceID = KuaFuManager.Instance.TiantiManager.TiantiInfo.TiantiSceneId;
            sourceData.roomId = 0;
            sourceData.dataVersion = 0;
            sourceData.attacker = new List<InputPlayerData>();
            sourceData.defender = new List<InputPlayerData>();
            sourceData.attacker = new List<InputPlayerData>();

            var battleInfo = KuaFuManager.Instance.TiantiManager.BattleInfo;
            //生成随机种子
            RandomUtil PKRondom = new RandomUtil();
            // As in the arena build, the attacked side is set up before the attacking side with
            // this one generator.
            PKRondom.SetSeed(battleInfo.Randomseed);

            //两个信息进行随机数设置以便之后的属性随机数产生一致
            KuaFuManager.Instance.TiantiManager.BattleInfo.SetAttactedPlayerAndHeros(battleInfo.attackedPlayerInfo, PKRondom);
            KuaFuManager.Instance.TiantiManager.BattleInfo.SetAttactPlayerAndHeros(battleInfo.attackPlayerInfo, PKRondom);

            sourceData.attacker = battleInfo.AttactPlayer;
            sourceData.defender = new List<InputPlayerData>();
            sourceData.defender = battleInfo.AttactedPlayer;

            return sourceData;
        }

        static public InputRoomData GetBreakThroughData()
        {
            // Builds a breakthrough battle from BreakThroughManager's battle info. Its defender is
            // either another player or a monster copy.
            InputRoomData sourceData = new InputRoomData();
            sourceData.senceID = BreakThroughManager.Instance.BattleInfo.BreakBattleScene.sence_id;
            sourceData.roomId = 0;
            sourceData.dataVersion = 0;

            //生成随机种子
            RandomUtil PKRondom = new RandomUtil();
            // The attacker is initialised first with this generator and takes its first values.
            PKRondom.SetSeed(BreakThroughManager.Instance.BattleInfo.RandSeed);

            //两个信息进行随机数设置以便之后的属性随机数产生一致
            BreakThroughManager.Instance.BattleInfo.InitAttactPlayer(BreakThroughManager.Instance.BattleInfo.attackPlayerInfo, PKRondom);

            // With IsBattlePlayer, the defender is a player and draws from the same generator
            // after the attacker. Otherwise it is built from copyPlayerInfo without being given
            // the generator.
            if (BreakThroughManager.Instance.BattleInfo.IsBattlePlayer)
            {
                BreakThroughManager.Instance.BattleInfo.InitAttactedPlayer(BreakThroughManager.Instance.BattleInfo.enemyPlayerInfo, PKRondom);
            }
            else
            {
                BreakThroughManager.Instance.BattleInfo.InitAttactedMonster(BreakThroughManager.Instance.BattleInfo.copyPlayerInfo);
            }
            sourceData.attacker = new List<InputPlayerData>();
            sourceData.defender = new List<InputPlayerData>();
            sourceData.attacker = new List<InputPlayerData>();
            // The final values are the battle info's AttactPlayers and AttactedPlayers, and the
            // empty lists assigned around them are overwritten.
            sourceData.attacker = BreakThroughManager.Instance.BattleInfo.AttactPlayers;
            sourceData.defender = new List<InputPlayerData>();
            sourceData.defender = BreakThroughManager.Instance.BattleInfo.AttactedPlayers;

            return sourceData;
        }

        static public InputRoomData GetChampionsBattleData()
        {
            // Builds a champions battle from the playback info held by ChampionsManager.
            InputRoomData sourceData = new InputRoomData();

            sourceData.senceID = ChampionsManager.Instance.ChampionsInfo.ChampionsBattlePlaybackInfo.SceneId;
            sourceData.roomId = 0;
            sourceData.dataVersion = 0;
            sourceData.attacker = new List<InputPlayerData>();
            sourceData.defender = new List<InputPlayerData>();
            RandomUtil PKRondom = new RandomUtil();
            // Seeded from the clock, not from the playback info, so the random values passed to
            // both sides differ each time the same playback is built.
            PKRondom.SetSeed(System.DateTime.Now.Ticks);

            // The attacking side is set up before the defending side, the reverse of the arena
            // order.
            ChampionsManager.Instance.ChampionsInfo.ChampionsBattlePlaybackInfo.SetActPlayerHerosData(ChampionsManager.Instance.ChampionsInfo.ChampionsBattlePlaybackInfo.AtkPlayerInfo, PKRondom);
            ChampionsManager.Instance.ChampionsInfo.ChampionsBattlePlaybackInfo.SetDefPlayerHerosData(ChampionsManager.Instance.ChampionsInfo.ChampionsBattlePlaybackInfo.DefPlayerInfo, PKRondom);

            sourceData.attacker = ChampionsManager.Instance.ChampionsInfo.ChampionsBattlePlaybackInfo.ActPlayerData;
            sourceData.defender = ChampionsManager.Instance.ChampionsInfo.ChampionsBattlePlaybackInfo.DefPlayerData;

            return sourceData;
        }

        /// <summary>
        /// 根据当前所在场景和切换点 初始化士兵客户端数据
        /// </summary>
        /// <param name="pre_SceneID"></param>
        /// <param name="target_SceneID"></param>
        /// <returns></returns>
        static public InputRoomData GetMainPlayerData(int pre_SceneID, int target_SceneID)
        {
            // Builds a room for the MMO scene being entered. It holds one attacker player with
            // only the main hero, an empty defender list, and a spawn chosen from the scene
            // exchange points.
            var dictManager                             = DictDataManager.Instance;
            //获取当前场景的单位对应出生点
            DictScene.Model sceneInfo                   = dictManager.dictScene.GetModel(target_SceneID);
            // Points are first the exchange entries for moving from pre_SceneID to target_SceneID.
            // If there are none, the entries leading into target_SceneID are used instead.
            var points                                  = dictManager.dictSceneExchange.GetPoint(pre_SceneID, target_SceneID);
            if (points.Count == 0)
            {
                points                                  = dictManager.dictSceneExchange.GetTargetPoint(target_SceneID);
            }

            //构造数据
            InputRoomData data                          = new InputRoomData();
            data.senceID                                = target_SceneID;
            data.roomId                                 = 0;
            data.dataVersion                            = 0;
            data.attacker                               = new List<InputPlayerData>();
            data.defender                               = new List<InputPlayerData>();

            //添加主士兵
            InputPlayerData mainPlayer                  = new InputPlayerData();
            // Player fields are read from UserManager's CurPlayer without a null check, so
            // CurPlayer must be set before this runs, unlike in GetLocalInputPlayerData.
            mainPlayer.guid                             = SceneManager.Instance.m_battleEngine.GetUniquedId;
            mainPlayer.playerId                         = NetManager.Instance.playerID;
            mainPlayer.vip                              = CysaVel.UserManager.Instance.CurPlayer.VipLevel;
            mainPlayer.level                            = CysaVel.UserManager.Instance.CurPlayerLevel;
            mainPlayer.playerName                       = CysaVel.UserManager.Instance.CurPlayer.NickName;
            mainPlayer.heroDatas                        = new List<InputHeroData>();
            mainPlayer.playerCampType                   = (CampType)CysaVel.UserManager.Instance.CurPlayer.MyCountryInfo.CountryType;
            mainPlayer.playerType                       = CysaVel.UserManager.Instance.CurPlayer.PlayerType;
            mainPlayer.titleId							= CysaVel.UserManager.Instance.CurPlayer.MyTitle.Id;
			mainPlayer.isShowTitle						= CysaVel.UserManager.Instance.CurPlayer.MyTitle.Show;
            mainPlayer.officeId                         = (int)CysaVel.UserManager.Instance.CurPlayer.MyCountryInfo.CountryTitle;
            mainPlayer.unionName                        = CysaVel.UserManager.Instance.CurPlayer.UnionName;
            mainPlayer.unionPost                        = (int)CysaVel.UserManager.Instance.CurPlayer.PostId;
            mainPlayer.chengHaoName = CysaVel.UserManager.Instance.CurPlayer.WearChengHaoName;
            mainPlayer.chengHaoLevel = CysaVel.UserManager.Instance.CurPlayer.WearChengHaoLevel;
            mainPlayer.chengHaoPic = CysaVel.UserManager.Instance.CurPlayer.WearChengHaoPic;
            mainPlayer.chengHaoIcon = CysaVel.UserManager.Instance.CurPlayer.WearChengHaoIcon;
            // Team and friend relations are filled into mainPlayer by DataUtil after its own
            // fields are set.
            DataUtil.SetLocalPlayerTeamMemberRelation(mainPlayer);
            DataUtil.SetLocalPlayerFriendMemberRelation(mainPlayer);

            // The main hero's seed is the current UTC tick count rather than a shared generator,
            // so it changes on every build.
            var mainHero                                = DataUtil.GetInputHeroData(CysaVel.UserManager.Instance.CurPlayer.MMOCaptainHeroId, System.DateTime.UtcNow.Ticks);
            //如果是组队副本
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.TeamFuben || SceneManager.Instance.battleType == DictBattleTypeEnum.UnionFuben)
            {
                mainHero.logicCampType                  = CampType.THE_LONE_RANGER;
            }
            else
            {
                mainHero.logicCampType                  = (CampType)CysaVel.UserManager.Instance.CurPlayer.MyCountryInfo.CountryType;
            }
            // Team and union copies give the lone ranger camp above and the team-copy AI class
            // here. Every other battle type gets the player's country camp and MMO_MAIN.
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.TeamFuben || SceneManager.Instance.battleType == DictBattleTypeEnum.UnionFuben)
            {
                mainHero.aiClass                        = AIClass.MMO_TEAMCOPY_MAIN;
            }
            else
            {
                mainHero.aiClass                        = AIClass.MMO_MAIN;
            }
			// Only the first exchange point is used, and the player's camp picks its position
			// column. QUNXIONG uses zhongli_position_id, LIANG and JING both use
			// jinguo_position_id, and QI uses qiguo_position_id. Any other camp leaves pointIdx at
			// -1.
			if(points.Count > 0)
			{
                int pointIdx                            = -1;
                if (mainPlayer.playerCampType == CampType.QUNXIONG)
                {
                    pointIdx                            = points[0].zhongli_position_id;
                }
                else if (mainPlayer.playerCampType == CampType.LIANG)
                {
                    pointIdx                            = points[0].jinguo_position_id;
                }
                else if (mainPlayer.playerCampType == CampType.QI)
                {
                    pointIdx                            = points[0].qiguo_position_id;
                }
                else if (mainPlayer.playerCampType == CampType.JING)
                {
                    pointIdx                            = points[0].jinguo_position_id;
                }
                var point                               = DictScenePointManager.Instance.GetModel(sceneInfo.sence_res_id, pointIdx);
                // When no scene point matches, the hero keeps the position InputHeroData started
                // with. positionY is not set in either branch.
                if (point != null)
                {
                    mainHero.positionX                  = point.positionx;
                    mainHero.positionZ                  = point.positionz;
                    mainHero.EulerY                     = point.eluery;
                }
			}
			else
			{
                // With no exchange points at all, the hero stands at the origin with rotation 0.
                mainHero.positionX                      = 0;
                mainHero.positionZ                      = 0;
                mainHero.EulerY                         = 0;
			}
            mainPlayer.heroDatas.Add(mainHero);
            data.attacker.Add(mainPlayer);
            return data;
        }

        #endregion


        //计算结果时候的server双发模拟数据
        static public List<InputPlayerData> GetCalculateArenaPlayerData(
            bool isAttact,
            Dictionary<int, int> teamInfos,
            DictDataManager dictManager, RandomUtil randomUtil)
        {
            // Builds one side of an arena fight from a slot-to-hero dictionary, placing heroes on
            // the arena born points listed in config.
            var sceneData = DictDataManager.Instance.dictScene.GetModel(ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.ArenaBattleSceneId));
            List<DictScenePointManager.Model> points = new List<DictScenePointManager.Model>();
            // Born points are kept in config order. Because the index below is offset plus slot,
            // the list needs at least 8 entries to place a defender in slot 3.
            foreach (int po in ConfigManager.Instance.DictConfigValueToArrayInt(DictCommonConfigEnum.ArenaBattleBornPoints))
            {
                DictScenePointManager.Model point = DictScenePointManager.Instance.GetModel(sceneData.sence_res_id, po);
                points.Add(point);
            }
            List<InputPlayerData> result = new List<InputPlayerData>();

            InputPlayerData player = new InputPlayerData();
            result.Add(player);
            // Both playerId and guid come from GetUniquedId here, while the other builders take
            // playerId from NetManager.
            player.playerId = SceneManager.Instance.m_battleEngine.GetUniquedId;
            player.guid = SceneManager.Instance.m_battleEngine.GetUniquedId;

            player.level = CysaVel.UserManager.Instance.CurPlayerLevel;
            player.playerName = "name team1:" + CysaVel.UserManager.Instance.CurPlayer.NickName;
            player.heroDatas = new List<InputHeroData>();
            InputPlayerData myTeamHero = player;

            // Attacker heroes use points from offset 0 and defenders from offset 4. Example: a
            // defender hero in slot 1 stands on points[4 + 1], that is points[5].
            int index = 0;
            if (isAttact) index = 0;
            else index = 4;

            var team = teamInfos;
            int count = 0;
            for (int i = 0; i < 4; i++)
            {
                if (!team.ContainsKey(i))
                    continue;

                //如果是第二队 则针对第二队另外创建player
                if (i == 2)
                {
                    // As in GetLocalInputPlayerData, slot 2 opens a second player that takes slots
                    // 2 and 3.
                    var secondTeamPlayer = new InputPlayerData();
                    result.Add(secondTeamPlayer);
                    secondTeamPlayer.playerId = SceneManager.Instance.m_battleEngine.GetUniquedId;
                    secondTeamPlayer.guid = SceneManager.Instance.m_battleEngine.GetUniquedId;
                    secondTeamPlayer.level = CysaVel.UserManager.Instance.CurPlayerLevel;
                    secondTeamPlayer.playerName = "name team2:" + CysaVel.UserManager.Instance.CurPlayer.NickName;
                    secondTeamPlayer.heroDatas = new List<InputHeroData>();
                    myTeamHero = secondTeamPlayer;
                }

                int heroId = team[i];
                // Seeds are drawn in slot order from the caller's generator, so the order in which
                // the caller builds attacker and defender fixes which side gets which values.
                var heroData = DataUtil.GetInputHeroData(heroId, (long)(randomUtil.value * uint.MaxValue));
                myTeamHero.heroDatas.Add(heroData);
                // Both branches set PVP, so slot parity has no effect on the AI class; heroTeamPos
                // is the slot either way.
                if (i % 2 == 0)
                {
                    heroData.heroTeamPos = (HeroTeamPos)i;
                    heroData.aiClass = AIClass.PVP;
                }
                else
                {
                    heroData.heroTeamPos = (HeroTeamPos)i;
                    heroData.aiClass = AIClass.PVP;
                }
                // The attacking side goes on the lone ranger camp and the defending side on LIANG.
                if (isAttact)
                {
                    heroData.logicCampType = CampType.THE_LONE_RANGER;
                }
                else
                {
                    heroData.logicCampType = CampType.LIANG;
                }
                //出生点
                int positionId = heroId;
                // Unlike GetLocalInputPlayerData, the point is picked by slot rather than by the
                // count of filled slots, and positionY is copied as well.
                heroData.positionX = points[index + (int)heroData.heroTeamPos].positionx;
                heroData.positionZ = points[index + (int)heroData.heroTeamPos].positionz;
                heroData.positionY = points[index + (int)heroData.heroTeamPos].PositionY;
                heroData.EulerY = points[index + (int)heroData.heroTeamPos].eluery;
                count++;
            }
            return result;
        }
    }
}

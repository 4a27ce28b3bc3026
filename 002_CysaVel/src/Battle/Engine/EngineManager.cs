/*
 * Runs the battle logic for one scene and exposes helpers that skills and AI use to pick targets.
 * Init builds the subsystems once. A Create* method then loads the room for one battle mode
 * through SetData. StartRunning subscribes to scene events, and the start-battle event (or
 * StartWorking) sets working. From then on, each OrderUpdate step checks the battle state and
 * ticks projectiles, timed events, move events, the room, position listeners and the fight timer,
 * until pveOver leads to one end-of-battle message. MMOSkillExport applies server cast results to
 * heroes found by guid, and Release tears all per-battle state down again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CysaVel;
using Battle.Engine.InputData;

namespace Battle.Engine
{
    public class EngineManager : MonoBehaviour
    {
        /// <summary>
        /// Receives the main hero's position from the previous step and its position now;
        /// UpdateRunning raises it when the hero has moved.
        /// </summary>
        public delegate void OnMainHeroPosChanged(Vector3 source, Vector3 target);

        /// <summary>
        /// Holds the combined subscribers of onPostMainHeroPosChanged and is null when there are
        /// none; both StartRunning and Stop set it back to null.
        /// </summary>
        private OnMainHeroPosChanged acn = null;

        /// <summary>
        /// The accessors write straight into acn, so a handler added before StartRunning is dropped
        /// when StartRunning clears acn; subscribe after the battle has been started.
        /// </summary>
        public event OnMainHeroPosChanged onPostMainHeroPosChanged
        {
            add
            {
                acn += value;
            }
            remove
            {
                acn -= value;
            }
        }

        //可操作有外力影响的角色
        private List<EngineHero> defaultExclusiveHeros = new List<EngineHero>();

        /// <summary>
        /// Created by Init and started by OnStartWorking. UpdateRunning ticks it only while
        /// timeActive is set, and Release stops it.
        /// </summary>
        public TimeEventManager timeEventManager;

        /// <summary>
        /// Ticked with the step's deltaTime while moveLogicActive is set. MMOSkillExport also
        /// deletes and creates hero skill-move events on it directly.
        /// </summary>
        public HeroMoveEventManager heroMoveEventManager;

        /// <summary>
        /// Created once in Init and kept across battles. SetData re-initialises it with each
        /// battle's input, and Release clears it.
        /// </summary>
        public EngineRoom roomData;

        /// <summary>
        /// Null after Init until SetData builds a table from the input data's dataVersion.
        /// </summary>
        public TableDataUtil currentTableDataUtil;
        //一次战斗数据上报
        public ExportDataInterface exportDataUtil;

        //一次技能造成的数据 打包处理串-------------------------------------- start------------------
        public EngineOnceDataUtil engineOnceDataUtil;
        //一次技能造成的数据 打包处理串-------------------------------------- start------------------

        public PoolUtil poolUtil;

        /// <summary>
        /// Reset value for the id counter. Because GetUniquedId pre-increments, the first id handed
        /// out after a reset is 10001.
        /// </summary>
        private const long StartIncreaceUniquedID = 10000l;
        /// <summary>
        /// Chosen by SetData from the scene type and battle type. OrderUpdate calls into it on
        /// every step, so a room must be created before the engine starts working.
        /// </summary>
        public BattleTypeInterface battleTypeInterface;
        /// <summary>
        /// Ticked only while fightTimeActive is set. SetFightOverTime arms it with FightTimeOver as
        /// the callback.
        /// </summary>
        public FightTimer fightTimer;
        /// <summary>
        /// Ticked first in each step, and only while its own working flag is true.
        /// </summary>
        public EngineProjectManager heroProjectManager;
        /// <summary>
        /// Only OnStartWorking sets this true. While it is false, OrderUpdate, DrawGizmos and
        /// SetSkip return at once.
        /// </summary>
        public bool working = false;
        /// <summary>
        /// Set by WinFight and LoseFight, and sent as attackWin in the event that SetSkip raises.
        /// </summary>
        public bool isWin = false;
        /// <summary>
        ///这里是八大难那一套中多次战斗结束的判定 除去此次战斗已经结束的判定 此判定为所有战斗最终结束的判定
        /// </summary>
        public bool pveOver = false;
        /// <summary>
        /// Becomes true inside PushEndBattlingMsg, so the end message goes out once even though
        /// steps keep running after pveOver.
        /// </summary>
        public bool sendPveData = false;
        /// <summary>
        /// Sent as resultState after a skip; Stop and StartRunning put it back to 0.
        /// </summary>
        public int lostStarReason = 0;

        /// <summary>
        /// These six switches gate the stages of UpdateRunning one by one. Neither Stop nor
        /// StartRunning resets them, so a switch turned off stays off for later battles.
        /// </summary>
        public bool roomActive = true;
        public bool timeActive = true;
        public bool moveLogicActive = true;
        public bool exportActive = true;
        public bool posChangeActive = true;
        public bool fightTimeActive = true;

        /// <summary>
        /// Copied from sceneManager in SetData. OnStartWorking uses it to choose how the time event
        /// manager starts.
        /// </summary>
        public SceneType sceneType;
        public DictBattleTypeEnum battleType;

        /// <summary>
        /// Delta of the step being run, stored so that the subsystems ticked in UpdateRunning all
        /// receive the same value.
        /// </summary>
        public float deltaTime;
        /// <summary>
        /// currentTimer and realTimer get the same delta in OrderUpdate and are zeroed together, so
        /// within this class they hold equal values.
        /// </summary>
        public float currentTimer;
        public float realTimer;
        //渲染层对象
        public SceneManager sceneManager;
        public static bool ai_test = false;
        public static bool loadAllHero = false;

        #region  --------------------------------------------------------2021-12-1 扫荡机制重做 -------------------------------------------------
        //是否自动战斗
        public bool isAutoBattle = false;
        /// <summary>
        /// True only in auto mode 2 or during SetSkip.
        /// </summary>
        public bool isBotnAutoBattle = false;
        public bool isSkip = false;
        /// <summary>
        /// Last mode passed to SetAuto, kept so that SetSkip can restore it after forcing full
        /// auto. Stop does not reset it.
        /// </summary>
        public int bakAutoState = 0;
        /// <summary>
        /// Checked by OrderUpdate and SetSkip; Pause is the only setter apart from the resets.
        /// </summary>
        public bool isPaused = false;
        #endregion

        /// <summary>
        /// Counts only the steps that actually ran, so steps skipped while not working or paused
        /// are not counted. Init, Stop and StartRunning reset it to zero.
        /// </summary>
        public int ExcuteCount { get; private set; }
        private long increaceUniquedId = 10000l;
        /// <summary>
        /// Every read changes state: right after a reset, the first read returns 10001 and the next
        /// returns 10002. Read it once per id you need.
        /// </summary>
        public long GetUniquedId
        {
            get
            {
                return ++increaceUniquedId;
            }
        }

        /// <summary>
        /// Heroes taken out of the fight by FubenActionLeaveBattle. Null means no resume is
        /// pending.
        /// </summary>
        List<EngineHero> fubenBattleController = null;

        public static bool caculateMMOFromServer = true;

        /// <summary>
        /// Must run before any Create* call, because SetData uses sceneManager and roomData. It
        /// replaces every subsystem, resets the id counter and rebuilds the static state table.
        /// </summary>
        public void Init(SceneManager sceneManager)
        {
            this.sceneManager = sceneManager;
            timeEventManager = new TimeEventManager();
            heroMoveEventManager = new HeroMoveEventManager();
            fightTimer = new FightTimer();
            roomData = new EngineRoom(this);
            heroProjectManager = new EngineProjectManager(this);
            currentTableDataUtil = null;
            engineOnceDataUtil = new EngineOnceDataUtil(this);
            InitPool();
            currentTimer = 0;
            realTimer = 0;
            working = false;
            isWin = false;
            fubenBattleController = null;
            ExcuteCount = 0;
            increaceUniquedId = StartIncreaceUniquedID;
            // The table is static on EngineHero, so rebuilding it here affects every hero
            // instance.
            InitSpeState();
        }

        /// <summary>
        /// Replaces the static dictionary with a new one. It has seven keys: NORMAL maps to six
        /// states, FLOAT and FLOAT_BIG map to three and two, and HIT_FLY, HIT_DOWN, BEFORE_DOWN and
        /// AFTER_DOWN map to empty lists. For example, the list for FLOAT holds FLOAT, FLOAT_BIG
        /// and HIT_DOWN.
        /// </summary>
        public void InitSpeState()
        {
            //处理注定会发生特殊状态的目标
            EngineHero.couldBeCauseHit = new Dictionary<SpeState, List<SpeState>>();
            EngineHero.couldBeCauseHit[SpeState.NORMAL] = new List<SpeState>();
            EngineHero.couldBeCauseHit[SpeState.NORMAL].Add(SpeState.NORMAL);
            EngineHero.couldBeCauseHit[SpeState.NORMAL].Add(SpeState.FLOAT);
            EngineHero.couldBeCauseHit[SpeState.NORMAL].Add(SpeState.HIT_FLY);
            EngineHero.couldBeCauseHit[SpeState.NORMAL].Add(SpeState.FLOAT_BIG);
            EngineHero.couldBeCauseHit[SpeState.NORMAL].Add(SpeState.AFTER_DOWN);
            EngineHero.couldBeCauseHit[SpeState.NORMAL].Add(SpeState.BEFORE_DOWN);

            // The empty lists are still stored under their keys, so looking up these states finds
            // an entry with no members rather than no entry.
            EngineHero.couldBeCauseHit[SpeState.HIT_FLY] = new List<SpeState>();

            EngineHero.couldBeCauseHit[SpeState.FLOAT] = new List<SpeState>();

            EngineHero.couldBeCauseHit[SpeState.FLOAT].Add(SpeState.FLOAT);
            EngineHero.couldBeCauseHit[SpeState.FLOAT].Add(SpeState.FLOAT_BIG);
            EngineHero.couldBeCauseHit[SpeState.FLOAT].Add(SpeState.HIT_DOWN);

            EngineHero.couldBeCauseHit[SpeState.FLOAT_BIG] = new List<SpeState>();
            EngineHero.couldBeCauseHit[SpeState.FLOAT_BIG].Add(SpeState.FLOAT_BIG);
            EngineHero.couldBeCauseHit[SpeState.FLOAT_BIG].Add(SpeState.HIT_DOWN);

            EngineHero.couldBeCauseHit[SpeState.HIT_DOWN] = new List<SpeState>();

            EngineHero.couldBeCauseHit[SpeState.BEFORE_DOWN] = new List<SpeState>();

            EngineHero.couldBeCauseHit[SpeState.AFTER_DOWN] = new List<SpeState>();
        }

        /// <summary>
        /// Creates a fresh pool and calls NewObj with 1 for each type listed. The list includes
        /// every type this class later spawns: Influence, InfluenceValues, ExportValue and the
        /// three projector classes.
        /// </summary>
        private void InitPool()
        {
            poolUtil = new PoolUtil();
            poolUtil.NewObj<EngineExportOnceData>(1);
            poolUtil.NewObj<ExportValue>(1);
            poolUtil.NewObj<ExportSkillMoveValue>(1);
            poolUtil.NewObj<EngineLineProjecter>(1);
            poolUtil.NewObj<EngineCurveProjector>(1);
            poolUtil.NewObj<EngineStretchProjector>(1);
            poolUtil.NewObj<ExportBuffInfValue>(1);
            poolUtil.NewObj<DataAttribute>(1);
            poolUtil.NewObj<CollideData>(1);
            poolUtil.NewObj<HeroMoveLogicEvent>(1);
            poolUtil.NewObj<Influence>(1);
            poolUtil.NewObj<InfluenceValues>(1);
            poolUtil.NewObj<RemoteDataExporter>(1);
        }


        /// <summary>
        /// Every Create* method ends here. The table, the real exporter and the battle-type
        /// interface are replaced before roomData.Init runs. Replacing the exporter also undoes the
        /// empty exporter that SetSkip installs.
        /// </summary>
        private void SetData(InputRoomData data)
        {
            this.battleType = sceneManager.battleType;
            this.sceneType = sceneManager.sceneType;

            this.currentTableDataUtil = new TableDataUtil(data.dataVersion);
            this.exportDataUtil = new ExportDataRealityUtil(this);
            this.battleTypeInterface = BattleTypeInterfaceTool.GetBattleInterface(sceneManager.sceneType, sceneManager.battleType);
            roomData.Init(data);
        }

        #region 活动玩法专用


        /// <summary>
        /// The caller's list is stored by reference, not copied, so later changes to it also change
        /// which heroes FubenActionResumeBattle restores. Each hero is interrupted, put to IDLE
        /// when still under control, and then told it left the battle.
        /// </summary>
        internal void FubenActionLeaveBattle(List<EngineHero> controllerHeros)
        {
            this.fubenBattleController = controllerHeros;
            foreach (var item in controllerHeros)
            {
                item.Interrupt(true);
                // A hero that is out of control keeps its current state instead of being forced to
                // IDLE.
                if (!item.heroAttribtueManager.IsOutOfController)
                {
                    item.heroInterface.SwitchState(HeroState.IDLE);
                }
                item.OnLeaveBattle();
            }
        }

        /// <summary>
        /// Does nothing without a pending leave. Clearing the list afterwards makes a second call a
        /// no-op.
        /// </summary>
        internal void FubenActionResumeBattle()
        {
            if (fubenBattleController == null)
            {
                return;
            }
            foreach (var item in fubenBattleController)
            {
                item.OnEnterBattle();
            }
            this.fubenBattleController = null;
        }

        #endregion




        /// <summary>
        /// Resets the id counter, clears the room, projectiles, timer and event managers, returns
        /// all pooled objects, then Stop unregisters the handlers and resets the flags. The
        /// subsystem objects themselves are kept, so Init need not run again.
        /// </summary>
        public void Release()
        {
            increaceUniquedId = StartIncreaceUniquedID;
            roomData.Clear();
            heroProjectManager.Clear();
            fightTimer.Clear();
            timeEventManager.Stop();
            heroMoveEventManager.Stop();
            poolUtil.UnSpwanAll();
            this.Stop();
        }

        /// <summary>
        /// Unregistering first means no scene event can change state while the flags are being
        /// reset. Listeners on the position event are dropped as well.
        /// </summary>
        private void Stop()
        {
            UnRegister();
            acn = null;
            currentTimer = 0;
            realTimer = 0;
            working = false;
            isWin = false;
            ExcuteCount = 0;
            pveOver = false;
            sendPveData = false;
            lostStarReason = 0;
            isPaused = false;
            #region  --------------------------------------------------------2021-12-1 扫荡机制重做 -------------------------------------------------
            isAutoBattle = false;
            isBotnAutoBattle = false;
            isSkip = false;
            #endregion
            fubenBattleController = null;
        }

        /// <summary>
        /// Resets the same per-battle flags as Stop and registers the scene handlers. working stays
        /// false until the start-battle event arrives or StartWorking is called.
        /// </summary>
        public void StartRunning()
        {
            currentTimer = 0;
            realTimer = 0;
            working = false;
            isWin = false;
            ExcuteCount = 0;
            pveOver = false;
            sendPveData = false;
            lostStarReason = 0;
            isPaused = false;
            #region  --------------------------------------------------------2021-12-1 扫荡机制重做 -------------------------------------------------
            isAutoBattle = false;
            isBotnAutoBattle = false;
            isSkip = false;
            #endregion
            // Any position listener added earlier is discarded here.
            acn = null;
            Register();
        }

        public CysaVel.InstRoomData CreateMMORoomSelfData(int pre_SceneID, int target_SceneID)
        {


            // Loads the main player's data for the move between the two scenes. The returned model
            // is built from roomData after SetData.
            InputRoomData data = BattleDataIniter.GetMainPlayerData(pre_SceneID, target_SceneID);
            //设置数据
            SetData(data);
            return roomData.DataToClientModel();
        }




        public CysaVel.InstRoomData CreateWorldBossSelfData(int pre_SceneID, int target_SceneID)
        {
            // World boss rooms hold exactly one obstacle, described by WorldBossManager. It starts
            // "close" while the boss is waiting for battle and "open" otherwise.
            InputRoomData data = BattleDataIniter.GetMainPlayerData(pre_SceneID, target_SceneID);
            data.obstacles = new List<InputObstacleData>();
            InputObstacleData obData = new InputObstacleData();
            data.obstacles.Add(obData);
            obData.inputGUID = WorldBossManager.Instance.ObjGUIID;
            obData.initState = WorldBossManager.Instance.IsWaitBattle ? "close" : "open";
            obData.obstacleID = WorldBossManager.Instance.ObId;
            obData.positionID = WorldBossManager.Instance.ObjPosModel.position_id;
            //设置数据
            SetData(data);
            return roomData.DataToClientModel();
        }

        /// <summary>
        /// Reads the config entry's nameValue as a float and casts it to int, which truncates
        /// toward zero: "12.7" gives 12. A text that is not a number makes float.Parse throw.
        /// </summary>
        private int GetCountryWarObstaclePosId(DictCountryWarConfigEnum key)
        {
            string value = DictDataManager.Instance.dictCountryWarConfig.GetModel((int)key).nameValue;
            return (int)float.Parse(value);
        }


        // 跨服国战场景
        public CysaVel.InstRoomData CreateCountrySelfData(int pre_SceneID, int target_SceneID)
        {
            // Any obstacles from the player data are replaced by twelve built here.
            InputRoomData data = BattleDataIniter.GetMainPlayerData(pre_SceneID, target_SceneID);

            data.obstacles = new List<InputObstacleData>();

            // Twelve position ids, four for each of the three Off groups, read in config order.
            List<int> posIds = new List<int> {
                GetCountryWarObstaclePosId(DictCountryWarConfigEnum.Off1Obstacle1),
                GetCountryWarObstaclePosId(DictCountryWarConfigEnum.Off1Obstacle2),
                GetCountryWarObstaclePosId(DictCountryWarConfigEnum.Off1Obstacle3),
                GetCountryWarObstaclePosId(DictCountryWarConfigEnum.Off1Obstacle4),
                GetCountryWarObstaclePosId(DictCountryWarConfigEnum.Off2Obstacle1),
                GetCountryWarObstaclePosId(DictCountryWarConfigEnum.Off2Obstacle2),
                GetCountryWarObstaclePosId(DictCountryWarConfigEnum.Off2Obstacle3),
                GetCountryWarObstaclePosId(DictCountryWarConfigEnum.Off2Obstacle4),
                GetCountryWarObstaclePosId(DictCountryWarConfigEnum.Off3Obstacle1),
                GetCountryWarObstaclePosId(DictCountryWarConfigEnum.Off3Obstacle2),
                GetCountryWarObstaclePosId(DictCountryWarConfigEnum.Off3Obstacle3),
                GetCountryWarObstaclePosId(DictCountryWarConfigEnum.Off3Obstacle4)
            };

            foreach (var posItem in posIds)
            {
                InputObstacleData obData = new InputObstacleData();
                data.obstacles.Add(obData);
                // Each obstacle reads the counter once, so the twelve get consecutive distinct
                // ids, for example 10001 to 10012 right after a reset.
                obData.inputGUID = GetUniquedId;
                obData.initState = "close";
                obData.obstacleID = 5;
                obData.positionID = posItem;
            }
            //设置数据
            SetData(data);
            return roomData.DataToClientModel();
        }




        public CysaVel.InstRoomData CreateTeamFubenData(int pre_SceneID, int target_SceneID, int copyID)
        {
            // Team copy data depends on both scene ids and the copy id. The rest of the flow
            // matches the other room builders.
            InputRoomData data = BattleDataIniter.GetTeamCopyData(pre_SceneID, target_SceneID, copyID);
            //设置数据
            SetData(data);
            return roomData.DataToClientModel();
        }

        public CysaVel.InstRoomData CreatePVERoom(int copyID)
        {
            // Ids of zero or below are clamped, so 0 or -3 both load copy 1.
            if (copyID <= 0)
            {
                copyID = 1;
            }

            InputRoomData data = BattleDataIniter.GetCopyData(copyID);
            //设置数据
            SetData(data);
            return roomData.DataToClientModel();
        }

        /// <summary>
        /// 新手期间用至军讨精英数据
        /// </summary>
        /// <returns></returns>
        public CysaVel.InstRoomData CreateBiographyPVERoom(int copyID)
        {
            // Same clamp as CreatePVERoom: a non-positive id loads copy 1.
            if (copyID <= 0)
            {
                copyID = 1;
            }
            InputRoomData data = BattleDataIniter.GetBiographyCopyData(copyID);
            //设置数据
            SetData(data);
            return roomData.DataToClientModel();
        }

        public CysaVel.InstRoomData CreateNewGuideRoom(int attackCopyID,int defencCopyID)
        {
            // Unlike the PVE builders, the guide room has no clamp: a non-positive attack or
            // defence id throws.
            if (attackCopyID <= 0 || defencCopyID <= 0)
            {
                throw new Exception("引导数据问题");
            }
            InputRoomData data = BattleDataIniter.GetNewGuideCopyData(attackCopyID, defencCopyID);
            //设置数据
            SetData(data);
            return roomData.DataToClientModel();
        }

        public CysaVel.InstRoomData CreateArenaBattleRoom()
        {
            // Arena data needs no ids here; BattleDataIniter builds it without arguments.
            InputRoomData data = BattleDataIniter.GetArenaBattleData();
            //设置数据
            SetData(data);
            return roomData.DataToClientModel();
        }

        public CysaVel.InstRoomData CreateKuafuTiantiBattleRoom()
        {
            InputRoomData data = BattleDataIniter.GetKuafuTiantiBattleData();
            //设置数据
            SetData(data);
            return roomData.DataToClientModel();
        }

        public CysaVel.InstRoomData CreateBreakThroughBattleRoom()
        {
            // The obstacle list comes from BreakThroughManager's battle info. Only the guid is
            // generated here; the state and ids come from each model.
            InputRoomData data = BattleDataIniter.GetBreakThroughData();
            data.obstacles = new List<InputObstacleData>();
            List<DictCopyObstacle.Model> battleObs = BreakThroughManager.Instance.BattleInfo.BreakBattleObs;
            foreach (var item in battleObs)
            {
                InputObstacleData obData = new InputObstacleData();
                data.obstacles.Add(obData);
                // One counter read per obstacle keeps the guids distinct.
                obData.inputGUID = GetUniquedId;
                obData.initState = item.init_state;
                obData.obstacleID = item.obstacle_id;
                obData.positionID = item.position_id;
            }
            //设置数据
            SetData(data);
            return roomData.DataToClientModel();
        }

        public CysaVel.InstRoomData CreateChampionsBattleRoom()
        {
            // Champions rooms take the data as built; MMOSkillExport has an extra hp step for this
            // battle type.
            InputRoomData data = BattleDataIniter.GetChampionsBattleData();
            //设置数据
            SetData(data);
            return roomData.DataToClientModel();
        }
        public CysaVel.InstRoomData CreateDragonTreasureSelfData(int pre_SceneID, int target_SceneID)
        {
            // Dragon treasure rooms start with an empty obstacle list, replacing whatever the
            // player data held.
            InputRoomData data = BattleDataIniter.GetMainPlayerData(pre_SceneID, target_SceneID);
            data.obstacles = new List<InputObstacleData>();
            //设置数据
            SetData(data);
            return roomData.DataToClientModel();
        }

        /// <summary>
        /// Runs one logic step. When the engine is not working or is paused, nothing advances: not
        /// the timers, not ExcuteCount, not the subsystems. Battle-state detection runs before the
        /// subsystems are ticked.
        /// </summary>
        public void OrderUpdate(float deltaTime)
        {
            if (!working)
            {
                return;
            }
            if (isPaused)
            {
                return;
            }
            this.deltaTime = deltaTime;
            realTimer += deltaTime;
            currentTimer += deltaTime;
            ExcuteCount++;
            DetectBattleSpace();
            UpdateRunning();
        }

        /// <summary>
        /// Fixed order: projectiles, time events, move events, room, position listeners, fight
        /// timer, then the end-of-battle check.
        /// </summary>
        private void UpdateRunning()
        {
            if (heroProjectManager.working)
            {
                heroProjectManager.OrderUpdate();
            }

            if (timeActive)
                timeEventManager.OrderUpdate(deltaTime);

            if (moveLogicActive)
                heroMoveEventManager.OrderUpdate(deltaTime);

            if (roomActive)
                roomData.OrderUpdate();

            if (posChangeActive)
            {
                // Fires only for a real move: the positions differ, a listener exists, and the
                // distance helper returns more than 0.0001. mainPlayerHero must exist whenever
                // posChangeActive is on, because it is dereferenced without a null check.
                if (lastLocaPosition != mainPlayerHero.LocalPosition && acn != null && CommonUtil.SqrtDistanceNoY(lastLocaPosition, mainPlayerHero.LocalPosition) > 0.0001f)
                {
                    acn(lastLocaPosition, mainPlayerHero.LocalPosition);
                }
                // Updated on every step even with no listeners, so the first listener added later
                // is not handed a stale starting point.
                lastLocaPosition = mainPlayerHero.LocalPosition;
            }
            if (fightTimeActive)
            {
                fightTimer.OrderedUpdate(deltaTime);
            }

            // After pveOver, the room is stopped and the end message pushed only once.
            // PushEndBattlingMsg sets sendPveData, so the inner branch is skipped on later steps.
            if (pveOver)
            {
                if (!sendPveData)
                {
                    roomData.StopRoomActive();
                    //发送战斗结束数据
                    PushEndBattlingMsg();
                }
            }
        }

        /// <summary>
        /// Delegates to the mode-specific interface that SetData picked.
        /// </summary>
        private void DetectBattleSpace()
        {
            battleTypeInterface.DetectBattleState();
        }

        /// <summary>
        /// Applies the value to its target and also records it in the once-data's attack list. The
        /// single-argument overload below records nothing.
        /// </summary>
        public void DoExportData(ExportValue ev, EngineExportOnceData onceData)
        {
            ev.target.DoExportData(ev, onceData);
            onceData.attackValues.Add(ev);
        }

        public void DoExportData(ExportValue ev)
        {
            // Passes null as the once-data; MMOSkillExport uses this for pooled values it returns
            // straight after.
            ev.target.DoExportData(ev, null);
        }

        // 实时上报数据回调
        public void MMOSkillExport(CysaVel.PB.BattleOneCastData onceData)
        {
            #region 技能技能
            // Server results are applied in a fixed order: cooldown, hp, mp, anger, buff loads,
            // buff unloads, special states, forced moves, and deaths last. An entry whose target
            // guid matches no player is skipped.
            if (onceData.coolDownChange != 0)
            {
                var player = GetPlayerByGuid(onceData.guid);
                // A skill id of 0 means no cooldown change is applied, even when coolDownChange is
                // non-zero.
                if (onceData.skillId != 0 && player != null)
                    player.mainHero.heroSkillManager.skills[onceData.skillId].AddCoolDownTime(onceData.coolDownChange);
            }

            #endregion

            #region 数值伤害

            // A hero that is missing or already dead is skipped, so a late hp packet cannot revive
            // it.
            for (int i = 0; i < onceData.attributeDataExports.hpDatas.Count; i++)
            {
                var hpData = onceData.attributeDataExports.hpDatas[i];
                var player = GetPlayerByGuid(hpData.targetGUID);
                if (player == null)
                {
                    continue;
                }
                EngineHero hero = player.mainHero;
                if (hero == null)
                {
                    continue;
                }
                if (hero.isDead)
                {
                    continue;
                }

                hero.heroAttribtueManager.DoHpChange(hpData.hpDelta);
                // The delta is applied first and the server's remaining hp is then set over it, so
                // the server value is what remains.
                hero.heroAttribtueManager.DoSetHpByServer(hpData.spareHp);


                // This reads the battle type from the SceneManager singleton rather than this
                // engine's own battleType field.
                if (SceneManager.Instance.battleType == DictBattleTypeEnum.Champions)
                {
                    hero.heroAttribtueManager.DoChampionsSetHpByServer(hpData.spareHp);
                }
            }
            // The mp and anger loops check only the player, not mainHero or its death state as the
            // hp loop does.
            for (int i = 0; i < onceData.attributeDataExports.mpDatas.Count; i++)
            {
                var mpData = onceData.attributeDataExports.mpDatas[i];
                var player = GetPlayerByGuid(mpData.targetGUID);
                if (player == null)
                {
                    continue;
                }

                player.mainHero.heroAttribtueManager.DoMpChange(mpData.mpDelta);
            }
            for (int i = 0; i < onceData.attributeDataExports.angerDatas.Count; i++)
            {
                var angerData = onceData.attributeDataExports.angerDatas[i];
                var player = GetPlayerByGuid(angerData.targetGUID);
                if (player == null)
                {
                    continue;
                }
                player.mainHero.heroAttribtueManager.DoAngerChange(angerData.angerDelta);
            }
            // Each buff gets a temporary Influence from the pool. It is filled from the buff table
            // when the buff id is known; otherwise it uses the Normal career and a type cast from
            // factorId. Both pooled objects go back to the pool after LoadInfluence.
            for (int j = 0; j < onceData.attributeDataExports.loadBuffFacors.Count; j++)
            {
                var loadBuffFactor = onceData.attributeDataExports.loadBuffFacors[j];
                var player = GetPlayerByGuid(loadBuffFactor.targetGUID);
                if (player == null)
                {
                    continue;
                }
                var influence = poolUtil.Spwan<Influence>();
                var buffModel = DictDataManager.Instance.dictHeroSkillReleaseBuff.GetModel(loadBuffFactor.buffId);
                if (buffModel != null)
                {
                    influence.SetData(buffModel);
                }
                else
                {
                    influence.effectCareer = CareeEnum.Normal;
                    influence.type = (BufferInfluenceType)loadBuffFactor.factorId;
                }
                var vs = poolUtil.Spwan<InfluenceValues>();
                vs.value = loadBuffFactor.val;
                // A non-positive value with factor id 10 is logged as an error but is still
                // loaded.
                if (vs.value <= float.Epsilon && loadBuffFactor.factorId == 10)
                {
                    LogFact.Inst().LogError("error!缩放buff-- 玩家缩放值太小 麻烦策划看一下 具体信息为：buffId:" + loadBuffFactor.buffId + ", factoryType:" + loadBuffFactor.factorId + "buffInf.val：" + vs.value);
                }
                HeroAttribute.LoadInfluence(null, player.mainHero, influence, vs, true);
                poolUtil.UnSpwan(ref influence);
                poolUtil.UnSpwan(ref vs);
            }

            // Mirrors the load loop, but the value is passed straight to UnLoadInflunce, so no
            // InfluenceValues is spawned.
            for (int j = 0; j < onceData.attributeDataExports.unBuffFacors.Count; j++)
            {
                var unLoadBuffFactor = onceData.attributeDataExports.unBuffFacors[j];
                var player = GetPlayerByGuid(unLoadBuffFactor.targetGUID);
                if (player == null)
                {
                    continue;
                }
                var influence = poolUtil.Spwan<Influence>();
                var buffModel = DictDataManager.Instance.dictHeroSkillReleaseBuff.GetModel(unLoadBuffFactor.buffId);
                if (buffModel != null)
                {
                    influence.SetData(buffModel);
                }
                else
                {
                    influence.effectCareer = CareeEnum.Normal;
                    influence.type = (BufferInfluenceType)unLoadBuffFactor.factorId;
                }
                HeroAttribute.UnLoadInflunce(player.mainHero, influence, unLoadBuffFactor.val, true);
                poolUtil.UnSpwan(ref influence);
            }
            // Needs both target and source to resolve. The source becomes the attacker of the
            // pooled ExportValue.
            for (int j = 0; j < onceData.attributeDataExports.floatBreakDatas.Count; j++)
            {
                var breakData = onceData.attributeDataExports.floatBreakDatas[j];
                var player = GetPlayerByGuid(breakData.targetGUID);
                if (player == null)
                {
                    continue;
                }
                var attackFrom = GetPlayerByGuid(breakData.sourceGUID);
                if (attackFrom == null)
                {
                    continue;
                }

                // The state must be non-zero as a raw int, must not be NONE, and must have a
                // positive duration; otherwise the entry is ignored.
                if ((int)breakData.speState != 0 && breakData.speState != CysaVel.PB.SpeState.NONE && breakData.duration > 0)
                {
                    var exValue = poolUtil.Spwan<ExportValue>();
                    exValue.Init(attackFrom.mainHero, player.mainHero, breakData.duration, EngineHero.GetExportValueClassFormSpeState((SpeState)breakData.speState), HpInfSpecialType.None);
                    exValue.hitAniRes = breakData.hitAniRes;
                    DoExportData(exValue);
                    poolUtil.UnSpwan(ref exValue);
                }
            }
            // Forced moves are flattened to the XZ plane: the target y is 0, and the direction's y
            // is zeroed before normalising.
            for (int j = 0; j < onceData.attributeDataExports.mvbds.Count; j++)
            {
                var breakData = onceData.attributeDataExports.mvbds[j];
                var player = GetPlayerByGuid(breakData.targetGUID);
                if (player == null)
                {
                    continue;
                }

                var targetPos = new Vector3(breakData.targetPos.vecX, 0, breakData.targetPos.vecZ);
                Vector3 dir = targetPos - player.mainHero.LocalPosition;
                dir.y = 0;
                double duration = breakData.duration;
                if (breakData.speed > 0)
                {
                    duration = (dir.magnitude / breakData.speed);
                }

                dir.Normalize();
                // The hero's current skill-move event is deleted through the ref field before the
                // new one is stored, so each hero keeps at most one such event from here.
                heroMoveEventManager.Delete(ref player.mainHero.heroSkillMoveLogic);
                player.mainHero.heroSkillMoveLogic = heroMoveEventManager.CreateEvent(player.mainHero, dir, breakData.duration, breakData.speed, true, false);
                // The destination is stored on the hero next to the new move event.
                player.mainHero.saveSyncPathTargetPos = targetPos;
            }
            // Deaths come last, so hp, buffs and moves from the same packet reach a hero before
            // MMODead runs.
            for (int j = 0; j < onceData.attributeDataExports.deads.Count; j++)
            {
                var deadData = onceData.attributeDataExports.deads[j];
                var player = GetPlayerByGuid(deadData.deadGUID);
                if (player == null)
                {
                    continue;
                }

                EngineHero selfHero = player.mainHero;
                selfHero.MMODead();
            }
            #endregion
        }

        #region Influences
        /// <summary>
        /// Projects the attempted step onto the obstacle's veticle vector, so only that component
        /// of the move remains. For example, a step of (1,0,1) against (1,0,0) becomes (1,0,0).
        /// PositionValidate then decides the result and may adjust nextPos.
        /// </summary>
        public bool CollideObstacle(EngineHero source, EngineObstacle ob, ref Vector3 nextPos)
        {
            Vector3 detectDir = nextPos - source.LocalPosition;
            detectDir = Vector3.Project(detectDir, ob.veticle);
            nextPos = source.LocalPosition + detectDir;
            bool temp = CommonUtil.PositionValidate(nextPos, out nextPos);
            return temp;
        }

        /// <summary>
        /// Returns false at once when, for some pair in the list, the angles from the source's
        /// forward to each hero add up exactly to the angle between them. Otherwise it slides along
        /// a tangent of the hero that blocks most. collideList must not be empty, because
        /// collideList[0] is read.
        /// </summary>
        public bool CollideBattleHeros(EngineHero source, List<EngineHero> collideList, ref Vector3 nextPos)
        {
            for (int i = 0; i < collideList.Count; i++)
            {
                for (int j = i + 1; j < collideList.Count; j++)
                {
                    Vector3 sourceTargetIDir = collideList[i].LocalPosition - source.LocalPosition;
                    Vector3 sourceTargetJDir = collideList[j].LocalPosition - source.LocalPosition;
                    float a2 = Vector3.Angle(sourceTargetIDir, source.Forward);
                    float b2 = Vector3.Angle(sourceTargetJDir, source.Forward);
                    float c2 = Vector3.Angle(sourceTargetIDir, sourceTargetJDir);
                    // Only exact float equality counts here; a sum that differs in the last bit
                    // does not block.
                    if (a2 + b2 == c2)
                    {
                        return false;
                    }
                }
            }


            Vector3 detectDir = nextPos - source.LocalPosition;
            detectDir.y = 0;
            EngineHero vhc = null;
            // With several heroes, the one nearest the line of movement is chosen, using the
            // perpendicular distance |sin(angle)| times the distance. A hero 2 units away at 30
            // degrees off the move gives 1.0.
            if (collideList.Count > 1)
            {
                float leastPrigection = float.MaxValue;

                for (int i = 0; i < collideList.Count; i++)
                {
                    Vector3 sourceTargetIDir = collideList[i].LocalPosition - source.LocalPosition;
                    sourceTargetIDir.y = 0;
                    float c = Vector3.Angle(detectDir, sourceTargetIDir);
                    float s = Mathf.Abs(Mathf.Sin(c * Mathf.Deg2Rad) * sourceTargetIDir.magnitude);
                    if (s < leastPrigection)
                    {
                        leastPrigection = s;
                        vhc = collideList[i];
                    }
                }
            }
            else
                vhc = collideList[0];


            Vector3 vdir = Vector3.zero;
            Vector3 sourceTargetIDir2 = vhc.LocalPosition - source.LocalPosition;
            sourceTargetIDir2.y = 0;
            // Both direction vectors are normalised before the radius checks. Each check therefore
            // compares a length of 1 (or 0 when the positions coincide) with the summed radii.
            sourceTargetIDir2.Normalize();
            Vector3 nextTargetIDir = vhc.LocalPosition - nextPos;
            nextTargetIDir.y = 0;
            nextTargetIDir.Normalize();
            if (sourceTargetIDir2.magnitude <= source.radius + vhc.radius)
            {
                vdir = CommonUtil.Rotation(sourceTargetIDir2, 90);
            }
            else if (nextTargetIDir.magnitude <= source.radius + vhc.radius)
            {
                vdir = CommonUtil.Rotation(nextTargetIDir, 90);

            }
            else
            {
                Vector3 sourceTargetXZPosition = source.LocalPosition + nextPos;
                sourceTargetXZPosition.y = 0;
                Vector3 dir = vhc.LocalPosition - source.LocalPosition;
                vdir = CommonUtil.Rotation(dir, 90);
            }

            // Flipping the tangent when it is more than 90 degrees from the step keeps the slide
            // going forward, not back.
            float ljj = Vector3.Angle(detectDir, vdir);
            if (ljj > 90)
            {
                vdir = -vdir;
            }
            // Only the step's component along the tangent is kept. The result must then pass the
            // obstruction check and PositionValidate, in that order.
            Vector3 temp11 = Vector3.Project(detectDir, vdir);

            nextPos = source.LocalPosition + temp11;

            var temp = source.ConditionObstructions(source.LocalPosition, nextPos, ref source.collideData.collideObstacles);
            if (!temp)
            {
                return temp;
            }
            temp = CommonUtil.PositionValidate(nextPos, out nextPos);
            return temp;
        }



        #endregion


        #region NPC寻路和跟踪路径--------------------------------------------------------------------------------start----------------------------
        /// <summary>
        /// Caches the last value returned by GetNextOrderPosition.
        /// </summary>
        public Vector3 nextPathPos;
        /// <summary>
        /// The main hero's position at the end of the previous step that ran with posChangeActive
        /// on.
        /// </summary>
        public Vector3 lastLocaPosition;
        /// <summary>
        /// A follow target wins over the path. Otherwise currentOrder is clamped to the path: with
        /// 3 points, 5 gives index 2 and -1 gives index 0. An empty path returns zero.
        /// </summary>
        public Vector3 GetNextOrderPosition()
        {
            if (mainPlayerHero.heroInterface.followTarget != null)
            {
                nextPathPos = mainPlayerHero.heroInterface.followTarget.LocalPosition;
            }
            else
            {
                nextPathPos = Vector3.zero;
                if ((roomData.pveOrderPathPoints.Count == 0))
                    return nextPathPos;
                else if (roomData.currentOrder >= roomData.pveOrderPathPoints.Count - 1)
                {
                    nextPathPos = roomData.pveOrderPathPoints[roomData.pveOrderPathPoints.Count - 1];
                }
                else if (roomData.currentOrder < 0)
                    nextPathPos = roomData.pveOrderPathPoints[0];
                else
                    nextPathPos = roomData.pveOrderPathPoints[roomData.currentOrder];
            }
            return nextPathPos;
        }

        public Vector3 GetLastOrderPosition()
        {
            // An empty path gives Vector3.zero, which cannot be told apart from a real point at
            // the origin.
            if ((roomData.pveOrderPathPoints.Count == 0))
                return Vector3.zero;
            return roomData.pveOrderPathPoints[roomData.pveOrderPathPoints.Count - 1];
        }

        public void SetPathTarget(EngineHero hero)
        {
            // Passing null returns the main hero to following the path points.
            mainPlayerHero.heroInterface.followTarget = hero;
        }
        #endregion

        #region AI辅助功能
        /// <summary>
        /// 清除所有无法被锁定的目标 比如潜行中的隐身者
        /// </summary>
        /// <param name="chs"></param>
        public void RemoveUnConditionHero(ref List<EngineHero> chs)
        {
            // Walking backwards lets RemoveAt run without skipping the next entry. The caller's
            // list is changed in place.
            for (int i = chs.Count - 1; i >= 0; i--)
            {
                if (chs[i].IsUnConditinLock || chs[i].heroAttribtueManager.IsCloaking)
                {
                    chs.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Keeps only heroes for which the line from sourcePos passes the nav-range check; the
        /// output point is discarded.
        /// </summary>
        public void RemoveUnNavRangeHero(Vector3 sourcePos, ref List<EngineHero> chs)
        {
            Vector3 tempS;
            for (int i = chs.Count - 1; i >= 0; i--)
            {
                if (!CommonUtil.DetectLineInNavRange(sourcePos, chs[i].LocalPosition, out tempS))
                {
                    chs.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Only team members not yet in chs are added, so no member appears twice.
        /// </summary>
        public void AddTeamMemberHero(EngineHero source, ref List<EngineHero> chs)
        {
            // Team members are resolved by player id, and ids that match no player are skipped.
            EnginePlayer team;
            List<EngineHero> tempList = new List<EngineHero>();
            foreach (var item in source.player.MMOTeamMember)
            {
                team = GetBattleCellByServerPlayerID(item);
                if (team == null)
                    continue;
                {
                    if (chs.IndexOf(team.mainHero) >= 0)
                    {
                        continue;
                    }
                    tempList.Add(team.mainHero);
                }
            }
            // New members are added after the loop, so the IndexOf check runs only against the
            // list as passed in.
            chs.AddRange(tempList);
        }

        /// <summary>
        /// The distance comes from CommonUtil.GetDistance on XZ positions with both radii. The
        /// source, invalid heroes and cloaked heroes are skipped. When nothing qualifies, the
        /// method returns null and the out distance holds float.MaxValue in every component.
        /// </summary>
        public EngineHero GetNeareast(EngineHero source, List<EngineHero> chs, out Vector3 distance)
        {
            EngineHero vhc = null;
            double selfRadius = source.radius;
            var p = source.LocalPosition;
            Vector3 sourceXZPosition = new Vector3(p.x, 0, source.LocalPosition.z);
            Vector3 distanceC = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);

            for (int i = 0; i < chs.Count; i++)
            {
                if (source == chs[i])
                {
                    continue;
                }

                var p1 = chs[i].LocalPosition;
                Vector3 chsV = new Vector3(p1.x, 0, chs[i].LocalPosition.z);
                if (chs[i].IsInValid || chs[i].heroAttribtueManager.IsCloaking)
                {
                    continue;
                }
                Vector3 tempD = CommonUtil.GetDistance(sourceXZPosition, selfRadius, chsV, chs[i].radius);
                if (tempD.magnitude < distanceC.magnitude)
                {
                    distanceC = tempD;
                    vhc = chs[i];
                }
            }
            distance = distanceC;
            return vhc;
        }

        /// <summary>
        /// 无视半径的最近 对其他技能而言
        /// </summary>
        /// <param name="source"></param>
        /// <param name="eyeSpace"></param>
        /// <param name="chs"></param>
        /// <param name="distance"></param>
        /// <returns></returns>
        public EngineHero GetSourceNeareast(EngineHero source, double eyeSpace, List<EngineHero> chs, out Vector3 distance, List<EngineHero> exclusiveHeros = null)
        {
            // GetHerosByRange removes out-of-range heroes from the caller's list, so that list is
            // changed even when null is returned.
            chs = GetHerosByRange(source.LocalPosition, eyeSpace, 360, source.Forward, chs, ReleaseRangeType.Circle);
            if (chs.Count == 0)
            {
                distance = Vector3.zero;
                return null;
            }
            return GetNeareast(source, chs, out distance);
        }


        /// <summary>
        /// 无视 攻击者和目标者的半径 只返回最近的
        /// </summary>
        public EngineHero GetNeareastWithOutRadiu(EngineHero source, double eyeSpace, List<EngineHero> chs, out Vector3 distance, List<EngineHero> exclusiveHeros = null)
        {
            // When the range filter leaves no heroes, the out distance is zero. When only the
            // source or invalid heroes remain, it stays at the float.MaxValue vector and null is
            // returned. Cloaked heroes are not skipped here.
            chs = GetHerosByRange(source.LocalPosition, eyeSpace, 360, source.Forward, chs, ReleaseRangeType.Circle);
            if (chs.Count == 0)
            {
                distance = Vector3.zero;
                return null;
            }
            EngineHero vhc = null;
            Vector3 distanceC = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            for (int i = 0; i < chs.Count; i++)
            {
                if (source == chs[i])
                {
                    continue;
                }
                if (chs[i].IsInValid)
                {
                    continue;
                }
                Vector3 tempD = source.LocalPosition - chs[i].LocalPosition;
                tempD.y = 0;
                if (tempD.magnitude < distanceC.magnitude)
                {
                    distanceC = tempD;
                    vhc = chs[i];
                }
            }
            distance = distanceC;
            return vhc;
        }


        /// <summary>
        /// 获取范围内血量比例最小的
        /// </summary>
        public EngineHero GetRangeHpRadioLeast(EngineHero source, List<EngineHero> chs, Vector3 center, double radius, double angle, Vector3 dir,
            ReleaseRangeType releaseRangeType)
        {
            // Filters the caller's list in place, then picks the lowest hp/maxHp ratio as a
            // double. The strict comparison keeps the first of equal ratios. A hero with maxHp 0
            // gets an infinite or NaN ratio and is never chosen.
            chs = GetHerosByRange(center, radius, angle, dir, chs, releaseRangeType);
            EngineHero skillTargetHero = null;
            double hpRadio = Int32.MaxValue;
            for (int i = 0; i < chs.Count; i++)
            {
                double tempHpR = (double)chs[i].heroAttribtueManager.hp / chs[i].heroAttribtueManager.maxHp.value;
                if (hpRadio > tempHpR)
                {
                    hpRadio = tempHpR;
                    skillTargetHero = chs[i];
                }
            }
            return skillTargetHero;
        }

        /// <summary>
        /// 获取范围内血量比例最小的 不考虑目标半径
        /// </summary>
        public EngineHero GetRangeHpRadioLeast2(EngineHero source, List<EngineHero> chs, Vector3 center, double radius, double angle, Vector3 dir,
    ReleaseRangeType releaseRangeType)
        {
            // Selects exactly as GetRangeHpRadioLeast does, with the same range filter and ratio.
            chs = GetHerosByRange(center, radius, angle, dir, chs, releaseRangeType);
            EngineHero skillTargetHero = null;
            double hpRadio = Int32.MaxValue;
            for (int i = 0; i < chs.Count; i++)
            {
                double tempHpR = (double)chs[i].heroAttribtueManager.hp / chs[i].heroAttribtueManager.maxHp.value;
                if (hpRadio > tempHpR)
                {
                    hpRadio = tempHpR;
                    skillTargetHero = chs[i];
                }
            }
            return skillTargetHero;
        }


        /// <summary>
        /// 获取在空间内的英雄对象
        /// </summary>
        public List<EngineHero> GetHerosByRange(Vector3 center, double radius, double effectAngle, Vector3 dir,
            List<EngineHero> chs, ReleaseRangeType releaseRangeType)
        {
            // Filters in place and returns the same list instance; a null list comes back as null.
            if (chs != null)
                for (int i = chs.Count - 1; i >= 0; i--)
                {
                    if (!IsHeroInSpace(chs[i], center, radius, effectAngle, dir, releaseRangeType))
                    {
                        chs.RemoveAt(i);
                    }
                }
            return chs;
        }

        public EngineHero GetNearestHerosByRange(Vector3 source, Vector3 center, double radius, double angle, Vector3 dir,
             List<EngineHero> chs, ReleaseRangeType releaseRangeType)
        {
            // Distance is measured in full 3D from the source point, not in XZ. Returns null when
            // the list is null or empty after filtering.
            chs = GetHerosByRange(center, radius, angle, dir, chs, releaseRangeType);
            double st = float.MaxValue;
            EngineHero selHero = null;
            if (chs != null)
                for (int i = 0; i < chs.Count; i++)
                {
                    var temp = (source - chs[i].LocalPosition).magnitude;
                    if (st > temp)
                    {
                        selHero = chs[i];
                        st = temp;
                    }
                }
            return selHero;
        }

        public EngineHero GetNearestDirByCharactos(EngineHero source, Vector3 detectDir, List<EngineHero> chs)
        {
            EngineHero nearest = null;
            // Vector3.Angle never exceeds 180, so starting at 360 makes any non-empty list yield a
            // hero.
            float minA = 360;
            foreach (var item in chs)
            {
                Vector3 dir = item.LocalPosition - source.LocalPosition;
                dir.Normalize();
                float c = Vector3.Angle(detectDir, dir);
                if (c < minA)
                {
                    minA = c;
                    nearest = item;
                }
            }
            return nearest;
        }

        /// <summary>
        /// 获取范围内的最远目标
        /// </summary>
        public EngineHero GetFastestHerosByRange(Vector3 source, Vector3 center, double radius, double angle, Vector3 dir,
             List<EngineHero> chs, ReleaseRangeType releaseRangeType)
        {
            // st starts at 0 with a strict comparison, so a hero exactly at the source point is
            // never chosen and an empty list returns null. A null list is not handled here.
            chs = GetHerosByRange(center, radius, angle, dir, chs, releaseRangeType);
            double st = 0;
            EngineHero selHero = null;
            for (int i = 0; i < chs.Count; i++)
            {
                var temp = (source - chs[i].LocalPosition).magnitude;
                if (st < temp)
                {
                    selHero = chs[i];
                    st = temp;
                }
            }
            return selHero;
        }



        /// <summary>
        /// 返回敌人数组
        /// </summary>
        public List<EngineHero> GetValidHerosByTargetType(EngineHero source, TargetType targetType, List<EngineHero> exclusiveHeros = null)
        {

            // Without an exclusion list, a shared list is cleared and reused. Anything a caller
            // added to it on an earlier call is therefore gone.
            if (exclusiveHeros == null)
            {
                defaultExclusiveHeros.Clear();
                return battleTypeInterface.GetValidHerosByTargetType(source, targetType, defaultExclusiveHeros);
            }
            else
                return battleTypeInterface.GetValidHerosByTargetType(source, targetType, exclusiveHeros);
        }

        /// <summary>
        /// Builds a new list, drops invalid heroes, then removes the first occurrence of each
        /// excluded hero; excluded heroes that are absent are ignored.
        /// </summary>
        public List<EngineHero> GetValidHerosByCamp(int campTypes, List<EngineHero> exclusiveHeros)
        {
            List<EngineHero> getList = GetHerosByCamp(campTypes);
            for (int i = getList.Count - 1; i >= 0; i--)
            {
                if (getList[i].IsInValid)
                {
                    getList.RemoveAt(i);
                }
            }

            if (exclusiveHeros != null)
                for (int i = 0; i < exclusiveHeros.Count; i++)
                {
                    int index = getList.IndexOf(exclusiveHeros[i]);
                    if (index < 0)
                    {
                        continue;
                    }
                    getList.RemoveAt(index);
                }
            return getList;
        }

        /// <summary>
        /// Treats campTypes as a bit mask: 1 adds the Zhongli heroes, 8 Liang, 4 Qi and 2 Jing. A
        /// value of 5 gives Zhongli then Qi, and 0 gives an empty list.
        /// </summary>
        private List<EngineHero> GetHerosByCamp(int campTypes)
        {
            List<EngineHero> temp = new List<EngineHero>();
            if ((campTypes & 1) != 0)
            {
                temp.AddRange(roomData.currentBattlingZhongliHeros.Values);
            }
            if ((campTypes & 8) != 0)
            {
                temp.AddRange(roomData.currentBattlingLiangHeros.Values);
            }
            if ((campTypes & 4) != 0)
            {
                temp.AddRange(roomData.currentBattlingQiHeros.Values);
            }
            if ((campTypes & 2) != 0)
            {
                temp.AddRange(roomData.currentBattlingJingHeros.Values);
            }
            return temp;
        }
        /// <summary>
        /// 详细角度的距离计算 放大了自身构建的点
        /// </summary>
        public bool IsHeroInSpace(EngineHero bc, Vector3 center, double radius, double effectAngle, Vector3 dir,
            ReleaseRangeType releaseRangeType)
        {
            // Only Circle and Square are tested, and both include the hero's radius. Any other
            // range type returns false.
            if (releaseRangeType == ReleaseRangeType.Circle)
            {
                if (CommonUtil.PointInCircle(bc.LocalPosition, bc.radius, dir, center, radius, effectAngle))
                {
                    return true;
                }
            }
            else if (releaseRangeType == ReleaseRangeType.Square)
            {
                if (CommonUtil.PointInRectBySelect(bc.LocalPosition, bc.radius, dir, center, radius, effectAngle))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region 外部一次性计算环境

        /// <summary>
        /// 获取此次攻击的所有玩家信息
        /// </summary>
        /// <returns></returns>
        public List<EngineHero> GetInitAttackData()
        {
            // Returns a new list of the heroes not dead, in attacker order then hero order.
            List<EngineHero> result = new List<EngineHero>();
            for (int i = 0; i < roomData.init_attackers.Count; i++)
            {
                for (int j = 0; j < roomData.init_attackers[i].heros.Count; j++)
                {
                    if (roomData.init_attackers[i].heros[j].isDead)
                    {
                        continue;
                    }
                    result.Add(roomData.init_attackers[i].heros[j]);
                }
            }
            return result;
        }

        /// <summary>
        /// 根据英雄id获取此次战斗英雄的数据
        /// </summary>
        public EngineHero GetPVEOwnerHeroByHeroId(int heroID)
        {
            // Returns the first attacker hero with that id, or null.
            for (var i = 0; i < roomData.init_attackers.Count; i++)
            {
                for (var j = 0; j < roomData.init_attackers[i].heros.Count; j++)
                {
                    if (roomData.init_attackers[i].heros[j].heroId == heroID)
                    {
                        return roomData.init_attackers[i].heros[j];
                    }
                }
            }
            return null;
        }

        #endregion



        #region 房间按服务器获取数据
        public EnginePlayer GetPlayerByGuid(long guid)
        {
            // Lookups by guid and player id are delegated to roomData.
            return roomData.GetBattleCellByServerGuid(guid);
        }

        public EnginePlayer GetBattleCellByServerPlayerID(long playerID)
        {
            return roomData.GetBattleCellByServerPlayerID(playerID);
        }

        public EnginePlayer GetLocalBattleCellByServerGuid(long guid)
        {
            return roomData.GetNpcBattleCellByLocalGuid(guid);
        }

        public EngineHero mainPlayerHero
        {
            // Can be null; the skill handlers check it, while the joystick and move handlers do
            // not.
            get { return roomData.mainPlayerHero; }
        }

        public EngineHero GetRandomTeamMemberHero()
        {
            // Always returns the main hero, never another team member.
            return mainPlayerHero;
        }

        internal EngineHero GetPVEEnmeyByCopyEnemyId(int copy_enemy_id)
        {
            // Searches only the initial defenders and returns the first match, or null.
            for (var i = 0; i < roomData.init_defenders.Count; i++)
            {
                for (var j = 0; j < roomData.init_defenders[i].heros.Count; j++)
                {
                    if (roomData.init_defenders[i].heros[j].copy_enemy_id == copy_enemy_id)
                    {
                        return roomData.init_defenders[i].heros[j];
                    }
                }
            }
            return null;
        }

        #endregion

        #region 子弹生成器
        public BattleObject SpawnProject(ProjectCurveType curveType)
        {
            // An unknown curve type falls back to a line projector.
            switch (curveType)
            {
                case ProjectCurveType.LINE:
                    return poolUtil.Spwan<EngineLineProjecter>();
                case ProjectCurveType.BEND:
                    return poolUtil.Spwan<EngineCurveProjector>();
                case ProjectCurveType.STRETCH:
                    return poolUtil.Spwan<EngineStretchProjector>();
            }
            return poolUtil.Spwan<EngineLineProjecter>();
        }

        #endregion
        #region 服务器配合
        public void PushEndBattlingMsg()
        {
            // The flag is set before exporting, so UpdateRunning does not send the message again
            // on later steps.
            sendPveData = true;
            exportDataUtil.ExportEndBattlingMsg();
        }

        #endregion


        public void DrawGizmos()
        {
            if (!working)
            {
                return;
            }
            roomData.OnDrawGizmos();
            heroProjectManager.OnDrawGizmos();
        }

        #region 自动战斗 和跳过战斗
        /// <summary>
        /// Mode 0 turns both flags off, 1 turns on auto only, and 2 turns on both. Any other value
        /// leaves the flags unchanged but is still stored as bakAutoState.
        /// </summary>
        public void SetAuto(int autoState)
        {
            bakAutoState = autoState;
            if (autoState == 0) //不允许施放技能
            {
                isAutoBattle = false;
                isBotnAutoBattle = false;
            }
            else if (autoState == 1)//允许施放技能
            {
                isAutoBattle = true;
                isBotnAutoBattle = false;
            }
            else if (autoState == 2)// 允许施放技能并且战斗胜负缓存结果
            {
                isAutoBattle = true;
                isBotnAutoBattle = true;
            }
        }

        public void SetSkip()
        {
            // A paused engine, or one whose start event has not come, takes no step, so there is
            // no fight to run through yet.
            if (!working || isPaused)
            {
                return;
            }
            // The empty exporter stays in place after the skip until the next SetData installs a
            // real one.
            exportDataUtil = new ExportDataEmptyUtil(this);
            isSkip = true;
            isAutoBattle = true;
            isBotnAutoBattle = true;
            // Runs the fight to its end at once in fixed 0.033 s steps; 90 s of fight is about
            // 2728 steps. The loop ends only when pveOver becomes true.
            while (!pveOver)
            {
                OrderUpdate(0.033f);
            }
            // Restores the mode chosen before the skip, then reports the result with the win flag,
            // the room's star count and lostStarReason.
            SetAuto(bakAutoState);
            Battle_LogicToSence_PVEBattleOver m_70 = new Battle_LogicToSence_PVEBattleOver();
            m_70.attackWin = isWin;
            m_70.star = roomData.currentStar;
            m_70.resultState = lostStarReason;
            SceneEventManager.SendEvent(m_70);
        }
        #endregion

        #region 暂停功能
        public void Pause(bool pause)
        {
            // While paused, OrderUpdate returns early, so no timer or subsystem advances, and
            // SetSkip refuses to run.
            isPaused = pause;
        }
        #endregion


        public void Register()
        {
            // The start-battle event is the one that sets working; the other five feed player
            // input to the main hero.
            SceneEventManager.Register(SceneEvent.Type.Battle_SceneToLogic_StartBattleRunning, OnStartWorking);
            SceneEventManager.Register(SceneEvent.Type.Battle_SceneToLogic_HerosSkillRequest, OnAttackAction);
            SceneEventManager.Register(SceneEvent.Type.SceneEvent_Battle_SceneToLogic_HerosSkillPressRequest, OnPressedAttackAction);

            SceneEventManager.Register(SceneEvent.Type.Battle_SceneToLogic_JoyStick, OnBattleSceneToLogicJoyStick);
            SceneEventManager.Register(SceneEvent.Type.Battle_SceneToLogic_RequestMove, OnRequestMoveToTargetAction);
            SceneEventManager.Register(SceneEvent.Type.Battle_SceneToLogic_RequestCancleMove, OnRequestCancleMoveToTargetAction);
        }

        public void UnRegister()
        {
            // Removes the same six handlers that Register adds.
            SceneEventManager.UnRegister(SceneEvent.Type.Battle_SceneToLogic_HerosSkillRequest, OnAttackAction);
            SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_Battle_SceneToLogic_HerosSkillPressRequest, OnPressedAttackAction);
            SceneEventManager.UnRegister(SceneEvent.Type.Battle_SceneToLogic_JoyStick, OnBattleSceneToLogicJoyStick);
            SceneEventManager.UnRegister(SceneEvent.Type.Battle_SceneToLogic_RequestMove, OnRequestMoveToTargetAction);
            SceneEventManager.UnRegister(SceneEvent.Type.Battle_SceneToLogic_RequestCancleMove, OnRequestCancleMoveToTargetAction);
            SceneEventManager.UnRegister(SceneEvent.Type.Battle_SceneToLogic_StartBattleRunning, OnStartWorking);
        }

        public void SetFightOverTime(int time)
        {
            // The timer calls FightTimeOver when the time runs out, but it only advances while
            // fightTimeActive is set.
            fightTimer.ResetTimer(FightTimeOver, time);
        }

        public void FightTimeOver()
        {
            // The battle-type interface decides what a timeout means.
            battleTypeInterface.FightTimeOver();
        }

        /// <summary>
        /// 剩余战斗时间
        /// </summary>
        /// <returns></returns>
        public int GetFightRemaindTime()
        {
            // Reads straight from fightTimer.
            return fightTimer.GetRemaindTime();
        }

        /// <summary>
        /// 已战斗的时间
        /// </summary>
        /// <returns></returns>
        public int GetFightCostTime()
        {
            return fightTimer.GetCostTime();
        }

        public void WinFight()
        {
            // The next step that runs sees pveOver, stops the room and sends the end message once.
            isWin = true;
            pveOver = true;
        }

        public void LoseFight()
        {
            isWin = false;
            pveOver = true;
        }

        public void StartWorking()
        {
            // Same path as receiving the start-battle scene event, without a message.
            OnStartWorking(null);
        }

        /// <summary>
        /// MMO scenes start time events with StartDoNotClearEventList and other scenes with Start.
        /// Move events, the room and the projectiles are then readied.
        /// </summary>
        protected void OnStartWorking(System.Object msg)
        {
            working = true;
            if (sceneType == SceneType.MMO)
            {
                timeEventManager.StartDoNotClearEventList();
            }
            else
            {
                timeEventManager.Start();
            }
            heroMoveEventManager.Start();
            roomData.Ready();
            heroProjectManager.Ready();
        }

        /// <summary>
        /// Records the clicked skill only when the main hero has it and it is not unUse; other
        /// requests are ignored.
        /// </summary>
        protected void OnAttackAction(System.Object msg)
        {
            SceneEvent_Battle_SceneToLogic_HerosSkillRequest sceneEvent = msg as SceneEvent_Battle_SceneToLogic_HerosSkillRequest;
            if (mainPlayerHero != null)
            {
                int skillId = sceneEvent.skillId;
                if (mainPlayerHero.heroSkillManager.skills.ContainsKey(skillId))
                {
                    if (!mainPlayerHero.heroSkillManager.skills[skillId].unUse)
                    {
                        mainPlayerHero.heroSkillManager.clickedSkillId = skillId;
                    }
                }
            }
        }

        /// <summary>
        /// A press on a usable skill stores its id. A release, or a press on a missing or unUse
        /// skill, sets pressedSkillId to -1.
        /// </summary>
        protected void OnPressedAttackAction(System.Object msg)
        {
            SceneEvent_Battle_SceneToLogic_HerosSkillPressRequest sceneEvent = msg as SceneEvent_Battle_SceneToLogic_HerosSkillPressRequest;
            if (mainPlayerHero != null)
            {
                if (sceneEvent.pressed)
                {
                    int skillId = sceneEvent.skillId;
                    if (mainPlayerHero.heroSkillManager.skills.ContainsKey(skillId))
                    {
                        if (!mainPlayerHero.heroSkillManager.skills[skillId].unUse)
                        {
                            mainPlayerHero.heroSkillManager.pressedSkillId = skillId;
                            return;
                        }
                    }
                }
                mainPlayerHero.heroSkillManager.pressedSkillId = -1;
            }
        }

        /// <summary>
        /// Maps the stick's x and y to world x and z and normalises: (3,4) becomes (0.6,0,0.8). Any
        /// state other than Move clears the direction.
        /// </summary>
        protected void OnBattleSceneToLogicJoyStick(System.Object sceneEvent)
        {
            SceneEvent_Battle_SceneToLogic_JoyStick joyStickEvent = sceneEvent as SceneEvent_Battle_SceneToLogic_JoyStick;
            if (joyStickEvent == null)
            {
                return;
            }

            if (joyStickEvent.state == SceneEvent_Battle_SceneToLogic_JoyStick.State.Move)
            {
                Vector3 direction = new Vector3(joyStickEvent.direction.x, 0, joyStickEvent.direction.y);
                mainPlayerHero.logicTargetDir = direction.normalized;
            }
            else
            {
                mainPlayerHero.logicTargetDir = Vector3.zero;
            }
        }

        /// <summary>
        /// The distance is compared with (0.01 + interval) squared. With an interval of 0.5 the
        /// bound is 0.2601, and inside it the move is reported done at once. Otherwise the target
        /// is validated into localPathTaskPos and any pending cancel is cleared.
        /// </summary>
        protected void OnRequestMoveToTargetAction(System.Object msg)
        {
            SceneEvent_SceneToLogic_RequestMove sceneEvent = msg as SceneEvent_SceneToLogic_RequestMove;
            if (CommonUtil.SqrtDistanceNoY(sceneEvent.targetPos, mainPlayerHero.LocalPosition) < (0.01f + sceneEvent.interval) * (0.01f + sceneEvent.interval))
            {
                exportDataUtil.ExportMainHeroMoveToTargetPosDone(mainPlayerHero);
            }
            else
            {
                mainPlayerHero.requestCancleLocalPathTaskPos = false;
                CommonUtil.PositionValidate(sceneEvent.targetPos, out mainPlayerHero.localPathTaskPos);
                mainPlayerHero.localPathTaskPosInterval = sceneEvent.interval;
            }
        }

        protected void OnRequestCancleMoveToTargetAction(System.Object msg)
        {

            // Only raises the cancel flag; the stored target position is left as it is.
            mainPlayerHero.requestCancleLocalPathTaskPos = true;
        }


        private int m_victoryId;

        public int curCopyData
        {
            get { return m_victoryId; }
            set { m_victoryId = value; }
        }
    }
}

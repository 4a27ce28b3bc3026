/*
 * Holds one combatant's battle state and drives it through its life. InitData builds the per-hero
 * managers and tools from an InputHeroData, Ready or FUBENReady starts them, OrderUpdate runs each
 * tick, and Clear, Dead or Destroy tear them down again. Position and facing live in private
 * fields until the path tool is ready, after which they are read from its view object, and every
 * movement helper writes through LocalPosition and Forward. Skill choice checks readiness, random
 * cast ratios and release ranges before a cast method reseeds randomUtil and begins the skill.
 * Incoming effects arrive through DoExportData, which sends each ExportValue by class to damage,
 * healing, resources or a hit state whose timers and float protection live in shared handler
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Battle.Engine;
using UnityEngine;
using CysaVel;
using Battle.Engine.InputData;
using BehitState = Battle.Engine.SpeState;

namespace Battle.Engine
{
    /// <summary>
    /// Every manager, timer handle and flag below belongs to one hero. InitData overwrites them and
    /// Clear or Destroy releases them, so adding a field usually means updating both places.
    /// </summary>
    [System.Serializable]
    public class EngineHero
    {
        /// <summary>
        /// Multiplied by randomUtil.value in the local cast methods and cast to long, which drops
        /// the fraction: a value of 0.5 gives seed 2147483647.
        /// </summary>
        public const long RANDOMSEED_FAC = 4294967295;
        #region Const

        /// <summary>
        /// Passed to Vector3.RotateTowards after being multiplied by the frame time, so it is a
        /// turn rate in radians per second: at deltaTime 0.05 a hero turns at most 0.6 rad, about
        /// 34°, per call.
        /// </summary>
        public const float RotationRadiuSpeed = 12;
        /// <summary>
        /// Horizontal distance below which SimpleMoveToPosition and MMOSimpleMoveToPosition report
        /// arrival.
        /// </summary>
        public const float zeroDis = 0.01f;
        /// <summary>
        /// Square of zeroDis. It is compared with squared horizontal distances, so no square root
        /// is needed; OrderUpdate and the rotate-and-move helpers use it as their movement
        /// threshold.
        /// </summary>
        public const float zeroDisSqrt = 0.0001f;
        public const double SafeDetectTime = 1d;
        private const float MUST_SEARCH_DISTANCE = 1f;
        private const float SEARCH_SPACE = 0.5f;

        #endregion

        public bool debugLog = false;

        #region GUID CIds
        /// <summary>
        /// Assigned from manager.GetUniquedId on every InitData and compared with
        /// manager.mainPlayerHero.guid wherever the main hero needs different handling.
        /// </summary>
        public long guid = -1;

        public int heroId = -1;

        public int level = -1;
        public int order = -1;
        public int bornID = -1;
        public int copy_enemy_id = -1;
        /// <summary>
        /// InitData sets isSummon from this value: any value above 0 makes the hero a summon.
        /// </summary>
        public int summon_enemy_id = -1;

        #endregion
        #region seed
        /// <summary>
        /// Current seed of randomUtil. InitData takes it from the input data and CorrectRandomSeed
        /// replaces it at every skill cast.
        /// </summary>
        public long randomSeed;
        #endregion
        #region Manager
        /// <summary>
        /// 玩家
        /// </summary>
        public EnginePlayer player;
        /// <summary>
        /// 伤害记录
        /// </summary>
        public double heroDamage;
        /// <summary>
        /// 被伤害统计
        /// </summary>
        public double heroBeDamage;
        /// <summary>
        /// 治疗统计
        /// </summary>
        public double heroTreatHP;
        /// <summary>
        /// 被治疗统计
        /// </summary>
        public double heroBeTreatHP;
        #endregion
        #region EventAction
        #region Attribute
        /// <summary>
        /// 玩家坐标变更
        /// </summary>
        public event EngineHero.OnHeroPosChanged onPostHeroPosChanged;
        /// <summary>
        /// 技能伤害前
        /// 伤害结算了对象
        /// </summary>
        public event EngineHero.OnDamage onPreDamageHandler;
        /// <summary>
        /// 技能伤害通知后
        /// 伤害结算了对象
        /// </summary>
        public event EngineHero.OnDamage onPostDamageHandler;
        /// <summary>
        /// 技能伤害伤害后
        /// 伤害结算了对象
        /// </summary>
        public event EngineHero.OnDamage onPostExportDamageHandler;
        /// <summary>
        /// 角色死亡前
        /// killer 击杀者
        /// deader 死亡者
        /// </summary>
        public event EngineHero.OnDead onPreDeadHandler;
        /// <summary>
        /// 角色死亡后
        /// killer 击杀者
        /// deader 死亡者
        /// </summary>
        public event EngineHero.OnDead onPostDeadHandler;
        /// <summary>
        /// 角色被攻击后
        /// skill
        /// </summary>
        public event EngineHero.OnBeAttackedHandler onPostBeAttackedHandler;
        /// <summary>
        /// 角色添加召唤物后
        /// skill attacker
        /// </summary>
        public event EngineHero.OnAddSummonHandler onPostAddSummonHandler;
        /// <summary>
        /// 角色移除召唤物后
        /// attacker
        /// </summary>
        public event EngineHero.OnRemoveSummonHandler onPostRemoveSummonHandler;
        #endregion
        #endregion
        #region EngienManager

        /// <summary>
        /// Per-hero generator for crit rolls, cast-ratio gates and MultiRandomFromRange. After each
        /// reseed, the order of those calls decides which values each one gets.
        /// </summary>
        public RandomUtil randomUtil;
        public HeroAttribute heroAttribtueManager;
        public HeroBuffManager heroBuffManager;
        public HeroSkillManager heroSkillManager;
        public HeroRideManager heroRideManager;
        public HeroChongxueSkillManager heroChongxueSkillManager;
        public HeroZhenYanManager herozhenyanManager;
        public HeroXinJueManager heroxinjueManager;
        public HeroTalismanSkillManager herotalismanManager;
        /// <summary>
        /// Skill-driven displacement in progress. StartMoveLogic replaces it, and Interrupt and
        /// Clear delete it through heroMoveEventManager, which takes the field by ref.
        /// </summary>
        public HeroMoveLogicEvent heroSkillMoveLogic;
        public HeroMoveLogicEvent remoteSyncMoveLogic;
        public HeroAIFunManager heroAIFunManager;
        public HeroInterface heroInterface;
        public RemoteBuffManager remoteBuffManager;
        /// <summary>
        /// When pathTool.isReady is true, LocalPosition and Forward read from and write to its view
        /// object instead of the private fields.
        /// </summary>
        public HeroPathTool pathTool;
        public HeroSplitPathTool splitPathTool;
        #endregion
        #region engine state
        public bool initDead = false;
        /// <summary>
        /// Set by death, or from defaultDead when position data arrives. OrderUpdate still runs
        /// safe-area detection for dead heroes but skips AI and split-path ticks.
        /// </summary>
        public bool isDead = false;
        public bool isEnterBattle = false;
        /// <summary>
        /// When true, IsInValid reports the hero as out of play. DetectSafeState always sets it for
        /// NPCs, and for players it takes it from the safe area they stand in.
        /// </summary>
        public bool isEnterSafe = false;
        /// <summary>
        /// Starts at 0, becomes the area's ID on entry and becomes -1 after leaving.
        /// </summary>
        public int currentSceneSafeID = 0;
        public bool isInSafeArea = false;
        #endregion
        #region data state
        /// <summary>
        /// Gates the AI ticks in OrderUpdate. Change it through AIActive so the controller is
        /// activated or deactivated along with it.
        /// </summary>
        public bool aiUpdateActive = false;
        /// <summary>
        /// Enables splitPathTool ticks in OrderUpdate. ReadyComponent sets it and ClearComponent
        /// resets it.
        /// </summary>
        public bool splitPathUpdateActive = false;
        /// <summary>
        /// Enables onPostHeroPosChanged in OrderUpdate. ReadyComponent sets it and ClearComponent
        /// resets it.
        /// </summary>
        public bool posChangeActive = false;
        public int followIndex = 0;
        #endregion

        /// <summary>
        /// Other heroes read this mask when they run CollideDetection. Bit value 1 makes this hero
        /// block enemies and bit value 4 makes it block friends.
        /// </summary>
        public int collideDetectLayer = 0;

        /// <summary>
        /// Ignore mask that MoveToPositionWithCorrect passes to CollideDetection. Bit value 1 skips
        /// enemies, value 2 skips obstacles and value 4 skips friends.
        /// </summary>
        public int ignoreCollideDetectLayer = 0;

        public bool collideWithSyncPos = false;
        /// <summary>
        /// Pooled result holder that CollideDetection resets and fills on every call.
        /// MoveToPositionWithCorrect reads it, and Destroy returns it to the pool.
        /// </summary>
        public CollideData collideData = null;


        /// <summary>
        /// 队伍坐标
        /// </summary>
        public HeroTeamPos heroTeamPos;
        #region engine info
        /// <summary>
        /// Selects the controller that AITool.GetAIController returns in InitData.
        /// </summary>
        public AIClass aiClass;

        public ObjType objType;
        public List<Battle.Engine.InputData.InputEquipData> equipData = new List<Battle.Engine.InputData.InputEquipData>();
        public double defaultEyeSpace = 1000f;
        #endregion

        /// <summary>
        /// Camp index that SetCampType turns into the friendTypes and enemyTypes bit masks.
        /// </summary>
        public CampType logicCampType;
        /// <summary>
        /// 本队武将
        /// </summary>
        public int friendTypes;
        /// <summary>
        /// 敌对
        /// </summary>
        public int enemyTypes;
        /// <summary>
        /// Looks up the hero's table row by heroId on every access. Nothing is cached, so radius,
        /// height and positionType always reflect the current table data.
        /// </summary>
        public DictHero.Model modelData
        {
            get
            {
                return this.manager.currentTableDataUtil.dictDataManager.dictHero.GetModel(this.heroId);
            }
        }
        /// <summary>
        /// Casts the row's rangeType to PositionType on each read.
        /// </summary>
        public PositionType positionType
        {
            get
            {
                return (PositionType)this.modelData.rangeType;
            }
        }
        /// <summary>
        /// -1 means not yet computed. MinDamage fills it lazily and HeroLevelUp recomputes it at
        /// once.
        /// </summary>
        private double minDamage = -1;
        /// <summary>
        /// Born-table row for bornID. FUBENReady uses its delay, rise and fall times as the length
        /// of the spawn invincibility.
        /// </summary>
        public DictHeroBorn.Model bornData
        {
            get
            {
                return this.manager.currentTableDataUtil.dictDataManager.dictHeroBorn.GetModel(this.bornID);
            }
        }
        /// <summary>
        /// When non-zero, both target searches pick the enemy closest to this direction instead of
        /// using the facing or plain distance.
        /// </summary>
        public UnityEngine.Vector3 logicTargetDir;

        public double idleTimer = 0;

        /// <summary>
        /// Stamped with SceneManager time whenever position data arrives, in InitPositionData and
        /// SimpleUpdateHeroData.
        /// </summary>
        public float remoteActiveTime = 0;
        #region Event
        /// <summary>
        /// 本地移动位置
        /// </summary>
        public UnityEngine.Vector3 localPathTaskPos;
        /// <summary>
        /// 路径位置容错
        /// </summary>
        public float localPathTaskPosInterval;
        /// <summary>
        /// Cleared by ClearMoveData together with the local and sync move targets.
        /// </summary>
        public bool requestCancleLocalPathTaskPos = false;
        /// <summary>
        /// 同步移动位置
        /// </summary>
        public UnityEngine.Vector3 syncPathTargetPos;
        public UnityEngine.Vector3 syncMoveTargetDir;

        public UnityEngine.Vector3 saveSyncPathTargetPos;
        public UnityEngine.Vector3 saveSynclogicTargetDir;
        public float saveSynclogicTargetEuler = 0f;
        public long moveStartTime;
        /// <summary>
        /// Teleports the hero. It drops any queued Move command and pending path or sync targets
        /// before writing the position, so no old move order pulls the hero back toward an earlier
        /// destination.
        /// </summary>
        public void ResetPosition(UnityEngine.Vector3 position)
        {
            this.heroInterface.DeleteCommond(Battle.Engine.CommonType.Move);
            ClearMoveData();
            this.LocalPosition = position;
        }
        /// <summary>
        /// Resets the local path target, its tolerance, the sync target and direction, and the
        /// cancel request. The saveSync* fields are left as they are.
        /// </summary>
        public void ClearMoveData()
        {
            this.localPathTaskPos = Vector3.zero;
            this.localPathTaskPosInterval = 0f;
            this.syncPathTargetPos = Vector3.zero;
            this.syncMoveTargetDir = Vector3.zero;
            this.requestCancleLocalPathTaskPos = false;
        }
        #endregion
        public double HeroDamage
        {
            get
            {
                return this.heroDamage;
            }
        }
        /// <summary>
        /// Forwarded from the attribute manager without any caching.
        /// </summary>
        public bool IsUnConditinLock
        {
            get
            {
                return this.heroAttribtueManager.IsUnConditinLock;
            }
        }
        /// <summary>
        /// Cubic in level, computed once and cached in minDamage. At level 1 it is 0.0012 - 0.03 +
        /// 1 + 2 = 2.9712.
        /// </summary>
        public double MinDamage
        {
            get
            {
                if (this.minDamage == -1d)
                {
                    this.minDamage = this.level * this.level * this.level * 0.0012 - this.level * this.level * 0.03 + this.level + 2;
                }
                return this.minDamage;
            }
        }



        /// <summary>
        /// True in MMO scenes, and in Champions battles whatever the scene type; false everywhere
        /// else.
        /// </summary>
        public bool CaculateFromServer
        {
            get
            {
                if (this.manager.sceneType == CysaVel.SceneType.MMO
                    || this.manager.battleType == DictBattleTypeEnum.Champions)
                {
                    return true;
                }
                return false;
            }
        }
        public int FloatTime
        {
            get
            {
                return this.floatTime;
            }
        }
        public bool FloatProtect
        {
            get
            {
                return this.isFloatProtect;
            }
        }
        /// <summary>
        /// The main hero's auto flags come from roomData. Every other hero answers from its own
        /// auto field, so for those heroes both properties return the same value.
        /// </summary>
        public bool IsBotnAutoBattle
        {
            get
            {
                if (this.guid == this.manager.mainPlayerHero.guid)
                {
                    return this.manager.roomData.IsMainHeroBotnAutoBattle;
                }
                return this.auto;
            }
        }
        /// <summary>
        /// Same split as IsBotnAutoBattle, but the main hero reads IsMainHeroAutoBattle instead.
        /// </summary>
        public bool IsAutoBattle
        {
            get
            {
                if (this.guid == this.manager.mainPlayerHero.guid)
                {
                    return this.manager.roomData.IsMainHeroAutoBattle;
                }
                return this.auto;
            }
        }
        /// <summary>
        /// Copied from input data in InitData and not changed elsewhere in this class.
        /// </summary>
        public double championsServerMaxHp;
        #region spestate
        /// <summary>
        /// Number of completed float-protection cycles. ChangeToFloatProtect increments it,
        /// ClearFloatData resets it to 0 after FloatClearTime, and the float-time table is looked
        /// up by this count.
        /// </summary>
        private int floatTime = 0;
        /// <summary>
        /// Set when a launch starts the float-protection timer, so later launches in the same
        /// juggle don't restart it. ChangeToFloatProtect clears it.
        /// </summary>
        private bool isFloating = false;
        /// <summary>
        /// While true, the float, hit-fly, hit-down and both down checks refuse their state.
        /// ClearFloatProtect resets it after FloatProtectTime.
        /// </summary>
        private bool isFloatProtect = false;

        /// <summary>
        /// Timer handle for ClearFloatData. InterruptFloatProtect cancels it and nulls it.
        /// </summary>
        private TimeEnentHandler floatTimeEnentHandler;
        /// <summary>
        /// 各状态下可被施加的打击状态
        /// </summary>
        public static Dictionary<SpeState, List<SpeState>> couldBeCauseHit = new Dictionary<SpeState, List<SpeState>> { 
           {SpeState.NONE,new List<SpeState>(){SpeState.FLOAT,SpeState.FLOAT_BIG,SpeState.HIT_FLY,SpeState.HIT_DOWN,SpeState.AFTER_DOWN,SpeState.BEFORE_DOWN,SpeState.NONE_CONTROLLER_NORMAL,SpeState.NORMAL,SpeState.SKILL_MOVE}},
           {SpeState.NONE_CONTROLLER_NORMAL,new List<SpeState>(){SpeState.FLOAT,SpeState.FLOAT_BIG,SpeState.HIT_FLY,SpeState.HIT_DOWN,SpeState.AFTER_DOWN,SpeState.BEFORE_DOWN,SpeState.NONE_CONTROLLER_NORMAL,SpeState.NORMAL}},
           {SpeState.NORMAL,new List<SpeState>(){SpeState.FLOAT,SpeState.FLOAT_BIG,SpeState.HIT_FLY,SpeState.HIT_DOWN,SpeState.AFTER_DOWN,SpeState.BEFORE_DOWN,SpeState.NORMAL}},
           {SpeState.HIT_FLY,new List<SpeState>(){SpeState.FLOAT,SpeState.FLOAT_BIG,SpeState.HIT_DOWN,SpeState.AFTER_DOWN,SpeState.BEFORE_DOWN,SpeState.HIT_FLY}},
           {SpeState.SKILL_MOVE,new List<SpeState>(){}},
           {SpeState.FLOAT,new List<SpeState>(){SpeState.HIT_FLY,SpeState.FLOAT_BIG,SpeState.HIT_DOWN,SpeState.AFTER_DOWN,SpeState.BEFORE_DOWN,SpeState.FLOAT}},
           {SpeState.FLOAT_BIG,new List<SpeState>(){SpeState.HIT_FLY,SpeState.HIT_DOWN,SpeState.AFTER_DOWN,SpeState.BEFORE_DOWN,SpeState.FLOAT_BIG}},
           {SpeState.HIT_DOWN,new List<SpeState>(){SpeState.HIT_FLY,SpeState.FLOAT,SpeState.FLOAT_BIG,SpeState.AFTER_DOWN,SpeState.BEFORE_DOWN}},
           {SpeState.AFTER_DOWN,new List<SpeState>(){SpeState.HIT_FLY,SpeState.FLOAT,SpeState.FLOAT_BIG,SpeState.HIT_DOWN,SpeState.BEFORE_DOWN}},
           {SpeState.BEFORE_DOWN,new List<SpeState>(){SpeState.HIT_FLY,SpeState.FLOAT,SpeState.FLOAT_BIG,SpeState.HIT_DOWN,SpeState.AFTER_DOWN}},
        };
        /// <summary>
        /// Current hit state and the key into couldBeCauseHit, whose lists name the states a new
        /// hit may impose. From FLOAT another FLOAT is allowed, from HIT_DOWN a HIT_DOWN is not,
        /// and SKILL_MOVE allows none. A state missing from the dictionary makes the lookup throw
        /// KeyNotFoundException.
        /// </summary>
        public SpeState speState;
        #region event handle
        /// <summary>
        /// Timer that ends the current hit state by calling one of the *Over or
        /// *OverOutOfController methods.
        /// </summary>
        public TimeEnentHandler speTimeEventHandler;
        /// <summary>
        /// Timer that waits out the get-up animation and then calls ClearSpeState.
        /// </summary>
        public TimeEnentHandler speOverTimeEventHandler;
        /// <summary>
        /// Timer that removes the spawn invincibility added by FUBENReady.
        /// </summary>
        public TimeEnentHandler bornTimeEventHandler;
        /// <summary>
        /// Timer that starts float protection after the float-time table's delay.
        /// </summary>
        public TimeEnentHandler floatProtectTimeEventHandler;
        #endregion
        #endregion

        #region "gravitys"

        /// <summary>
        /// 初始位置
        /// </summary>
        public UnityEngine.Vector3 initLocalPosition;
        /// <summary>
        /// 初始朝向
        /// </summary>
        public UnityEngine.Vector3 initForward;
        #endregion

        #region Detetion
        /// <summary>
        /// Pooled attribute holding the size multiplier, which is the input defaultScale or 1 when
        /// that is 0. It is read through scaleFactor.
        /// </summary>
        public DataAttribute scale;
        /// <summary>
        /// 武将逻辑坐标
        /// </summary>
        public UnityEngine.Vector3 lastLocaPosition;

        /// <summary>
        /// The hero's own copy of its position. It is the value read only until pathTool is ready;
        /// after that the view object's position is returned instead.
        /// </summary>
        protected UnityEngine.Vector3 _localPosition;

        /// <summary>
        /// Starts as Vector3.one, which is not a unit vector. InitPositionData replaces it with a
        /// normalised horizontal facing through the Forward setter.
        /// </summary>
        protected UnityEngine.Vector3 _forward = Vector3.one;
        #endregion
        /// <summary>
        /// Scratch value holding the last horizontal length computed by Forward or a move helper.
        /// It means something only inside the call that wrote it.
        /// </summary>
        private float forwardLength;

        /// <summary>
        /// Target position at the last direction or split request. IsTargetLeaveMe and
        /// CouldSearchGetTargetPos compare the target's current position against it.
        /// </summary>
        public UnityEngine.Vector3 preRequestSourcePos = UnityEngine.Vector3.zero;
        /// <summary>
        /// Point chosen for the last request, returned by GetTargetDirPos and GetTargetSplitPos.
        /// </summary>
        public UnityEngine.Vector3 preRequestTargetPos = UnityEngine.Vector3.zero;
        /// <summary>
        /// 最近一次攻击我的对象
        /// </summary>
        protected EngineHero lastAttacker;

        /// <summary>
        /// Taunt source. While it is set and not IsInValid, GetConditinTargetEnemy returns it
        /// without any search.
        /// </summary>
        private EngineHero sneerTarget;
        /// <summary>
        /// Written only through the ConditionTarget property, so main-hero changes are exported.
        /// </summary>
        private EngineHero conditionTarget;
        #region "safety"
        /// <summary>
        /// Owning engine. Almost every method reaches tables, timers, pools and room data through
        /// it, so it must be set (InitData does this) before anything else runs.
        /// </summary>
        public EngineManager manager;

        public UnityEngine.Vector3 lastDetectSafePos;
        public double safeDetectTimer;

        #endregion

        /// <summary>
        /// Auto-battle flag for heroes other than the main one. Ready sets it, BreakTotalAuto
        /// suspends it for a while, and Clear resets it.
        /// </summary>
        public bool auto = false;

        /// <summary>
        /// Pending ResumeTotalAuto timer. BreakTotalAuto replaces it and Clear deletes it.
        /// </summary>
        public TimeEnentHandler breakTotalAutoEvent;
        /// <summary>
        /// Toggled by StartFakeModel and StopFakeModel.
        /// </summary>
        public bool isFake = false;


        /// <summary>
        /// Last direction that ExportMoveData sent. Repeats of the same direction are suppressed.
        /// </summary>
        public UnityEngine.Vector3 exportDir;
        #region
        /// <summary>
        /// 拆分锁定的位置信息
        /// </summary>
        public RequestPathPosSplit requestPathPosSplit = null;
        /// <summary>
        /// 预拿到拆分位置的时间
        /// </summary>
        public float preGetPosTime = 0f;

        #endregion
        #region
        /// <summary>
        /// HP restored by ChangeToReBorn. ChangeTohanatosis computes it as the near-death factor
        /// times maxHp.
        /// </summary>
        private double rebornHp;
        #endregion
        /// <summary>
        /// Decides whether Dead reports through ownerSummon and whether roomData.OnCharactorDead is
        /// skipped.
        /// </summary>
        public bool isSummon;
        /// <summary>
        /// Summon wrapper that Dead notifies instead of adding this hero to deadActors.
        /// </summary>
        public EngineSummon ownerSummon;
        /// <summary>
        /// Summons this hero owns, kept up to date by AddSummon and DeleteSummon.
        /// </summary>
        public List<EngineSummon> summonChildrens;

        #region functions
        /// <summary>
        /// Builds a hero from input data. The order matters because later steps use earlier ones:
        /// pathTool exists before InitPositionData sets Forward, which checks pathTool.isReady, and
        /// aiClass is stored before the controller is created and initialised.
        /// </summary>
        public void InitData(EnginePlayer player, InputHeroData data, int order)
        {
            this.player = player;
            this.manager = player.manager;
            // A new unique ID is taken on every call, so re-running InitData changes the hero's
            // identity.
            this.guid = this.manager.GetUniquedId;
            this.heroId = data.heroId;
            this.order = order;
            this.heroDamage = 0;
            this.randomSeed = data.randomSeed;
            // Both seeds start from the input seed. CorrectRandomSeed later calls only SetSeed, so
            // whatever SetSeedOther set stays as it was.
            this.randomUtil = new RandomUtil();
            this.randomUtil.SetSeed(randomSeed);
            this.randomUtil.SetSeedOther(this.randomSeed);
            summonChildrens = new List<EngineSummon>();
            this.level = data.level;
            this.SetCampType(data.logicCampType);
            this.heroTeamPos = data.heroTeamPos;
            this.objType = data.objType;

            this.copy_enemy_id = data.copyEnemyId;
            this.summon_enemy_id = data.summonEnemyID;
            // Any summon ID above 0 marks a summon. That sends Dead through ownerSummon and skips
            // roomData.OnCharactorDead.
            this.isSummon = this.summon_enemy_id > 0;
            this.championsServerMaxHp = data.championsServerMaxHp;
            bornID = data.bornID;

            // Pooled; Destroy hands it back.
            this.collideData = this.manager.poolUtil.Spwan<CollideData>();

            this.pathTool = new HeroPathTool(this);
            this.splitPathTool = new HeroSplitPathTool(this);
            this.heroAttribtueManager = new HeroAttribute(this, data);
            // A defaultScale of 0 falls back to 1, so an unset scale keeps the table size.
            this.scale = manager.poolUtil.Spwan<DataAttribute>().Init(data.defaultScale != 0 ? data.defaultScale : 1);
            // Runs after pathTool and scale exist, because the Forward setter reads pathTool.
            this.InitPositionData(data);
            this.heroSkillManager = new HeroSkillManager(this, data.heroDictSkills, data.concludeSkillData, data.skillPos);
            this.heroRideManager = new HeroRideManager(this, data.rideSkillData, data.simpleRideData);
            this.herozhenyanManager = new HeroZhenYanManager(this, data.zhenfaSkillData);
            this.heroChongxueSkillManager = new HeroChongxueSkillManager(this, data.chongxueSkillData);
            this.heroxinjueManager = new HeroXinJueManager(this, data.xinjieSkillData);
            this.herotalismanManager = new HeroTalismanSkillManager(this, data.tailsmanSkillData, data.talismanSkinId, data.talismanScoreSkinId, data.talismanScale);
            this.heroBuffManager = new HeroBuffManager(this);
            this.remoteBuffManager = new RemoteBuffManager(this, data.remoteBuffDatas);
            this.heroAIFunManager = new HeroAIFunManager(this, data.aiFunIds);
            this.aiClass = data.aiClass;
            // The controller comes from aiClass and is initialised with this hero before anything
            // calls Ready.
            this.heroInterface = AITool.GetAIController(this.aiClass);
            this.heroInterface.Init(this);
            // Cleared before copying, so a repeated InitData doesn't pile up equipment. A null
            // equipDatas leaves the list empty.
            this.equipData.Clear();
            if (data.equipDatas != null)
                this.equipData.AddRange(data.equipDatas);
            // Resets the auto flag, hit-state timers, float-protection counters, split reservation
            // and taunt by forgetting their handles. Clear, by contrast, deletes the timers
            // through timeEventManager.
            this.auto = false;
            this.breakTotalAutoEvent = null;
            this.speState = SpeState.NORMAL;
            this.speTimeEventHandler = null;
            this.speOverTimeEventHandler = null;
            this.bornTimeEventHandler = null;
            this.floatProtectTimeEventHandler = null;
            this.floatTime = 0;
            this.isFloatProtect = false;
            this.isFloating = false;
            this.floatTimeEnentHandler = null;
            this.requestPathPosSplit = null;
            this.sneerTarget = null;

            // Drops the subscribers of these events, so handlers attached before InitData do not
            // survive it.
            this.onPostAddSummonHandler = null;
            this.onPostBeAttackedHandler = null;
            this.onPostDamageHandler = null;
            this.onPostDeadHandler = null;
            this.onPostRemoveSummonHandler = null;
            this.onPreDamageHandler = null;
            this.onPreDeadHandler = null;
            this.onPostHeroPosChanged = null;
        }
        /// <summary>
        /// Clear runs first so timers and move events are deleted while the managers still exist.
        /// Then the pooled scale and collideData are returned and nulled, and the attribute manager
        /// is destroyed last. After this, scaleFactor falls back to 1 with a warning.
        /// </summary>
        public void Destroy()
        {
            this.Clear();
            if (scale != null)
            {
                manager.poolUtil.UnSpwan<DataAttribute>(ref scale);
            }
            scale = null;
            if (collideData != null)
            {
                manager.poolUtil.UnSpwan<CollideData>(ref collideData);
            }
            this.collideData = null;
            heroAttribtueManager.Destroy(this);
        }

        /// <summary>
        /// 初始化位置
        /// </summary>
        /// <param name="data"></param>
        public void InitPositionData(InputHeroData data)
        {
            // Position setup shared by creation. isDead, all three position copies and the facing
            // come from the input, and the safe state is reset for Ready's DetectSafeState.
            this.remoteActiveTime = SceneManager.Instance.time;

            this.initDead = data.defaultDead;
            // isDead mirrors the input's defaultDead, so a hero can be created already dead.
            this.isDead = this.initDead;
            Vector3 localMv = new Vector3((float)data.positionX, (float)data.positionY, (float)data.positionZ);

            // All three position copies start at the same point, so OrderUpdate sees no movement
            // on the first tick.
            initLocalPosition = localMv;
            this._localPosition = localMv;
            lastLocaPosition = localMv;

            syncPathTargetPos = UnityEngine.Vector3.zero;


            // EulerY rotates world forward to the starting facing. The Forward setter then
            // flattens and normalises it.
            initForward = CommonUtil.Rotation(UnityEngine.Vector3.forward, data.EulerY);
            this.Forward = initForward;
            this.isEnterSafe = false;
        }
        /// <summary>
        /// Applies a fresh snapshot to an existing hero. The position is validated on the movement
        /// collider first and on the nav mesh if that fails; HP, MP and anger are overwritten
        /// directly; skills, ride, attributes, remote buffs and scale are refreshed from the same
        /// data; and one position-change event is raised.
        /// </summary>
        public void SimpleUpdateHeroData(InputHeroData data)
        {
            this.remoteActiveTime = SceneManager.Instance.time;
            //新数据坐标
            this.initDead = data.defaultDead;
            this.isDead = this.initDead;
            // Keeps the current height and takes only x and z from the snapshot.
            var mv = new Vector3((float)data.positionX, this.LocalPosition.y, (float)data.positionZ);
            Vector3 validMv;
            // Falls back to nav-mesh validation when the movement-collider check fails. validMv
            // comes from whichever call ran last.
            if (!CommonUtil.PositionOnMoveCollideValidate(mv, out validMv))
            {
                CommonUtil.PositionValidate(mv, out validMv);
            }

            this.initLocalPosition = mv;
            // Writes the view object directly whenever it exists, even if pathTool isn't ready
            // yet; the LocalPosition setter would skip it in that case.
            if (this.pathTool.viewPathObj != null)
            {
                this.pathTool.viewPathObj.LocalPosition = validMv;
            }
            else
            {
                this.LocalPosition = validMv;
            }
            // _localPosition ends up holding the unvalidated point mv while lastLocaPosition holds
            // validMv. If pathTool is not ready, LocalPosition then returns mv, and the next
            // OrderUpdate can report the difference as a move.
            this._localPosition = mv;
            this.lastLocaPosition = validMv;

            this.syncPathTargetPos = UnityEngine.Vector3.zero;


            this.initForward = CommonUtil.Rotation(Vector3.forward, data.EulerY);

            this.Forward = this.initForward;


            this.heroAttribtueManager.hp = data.hp;
            this.heroAttribtueManager.mp = data.mp;
            this.heroAttribtueManager.anger = data.anger;
            // Safe-area state is re-checked at the new position before the managers refresh.
            this.DetectSafeState();
            this.heroSkillManager.SimpleUpdateData(data.concludeSkillData);
            this.heroRideManager.SimpleUpdateData(data);
            this.heroAttribtueManager.SimpleUpdateData(data);
            this.remoteBuffManager.SimpleUpdateData(data.remoteBuffDatas);
            this.scale.ResetBaseVal(data.defaultScale != 0 ? data.defaultScale : 1);
            // Source and target are both validMv, so listeners see a relocation with zero
            // distance.
            if (this.onPostHeroPosChanged != null)
            {
                this.onPostHeroPosChanged(this, validMv, validMv);
            }
        }
        #region on position
        /// <summary>
        /// Recomputes both camp masks. Any ChangeToLost override of enemyTypes is lost at this
        /// point.
        /// </summary>
        public void ExchangeCampType(CampType newCampType)
        {
            this.SetCampType(newCampType);
        }
        private void SetCampType(CampType newCampType)
        {
            this.logicCampType = newCampType;
            // One bit per camp: camp value 2 gives friendTypes 4. IsCurrentGoodHero and
            // IsCurrentEnemyHero test the other hero's camp bit against these masks.
            this.friendTypes = 1 << (int)this.logicCampType;
            // CampTool.Reverse decides the enemy mask from the camp.
            this.enemyTypes = CampTool.Reverse(this.logicCampType);
        }
        #endregion

        /// <summary>
        /// Returns 1 with a warning once Destroy has nulled scale, so size-based values still work
        /// on a destroyed hero.
        /// </summary>
        public double scaleFactor
        {
            get
            {
                if (this.scale == null)
                {
                    if (UnityEngine.Debug.logger.logEnabled)
                        CysaVel.LogFact.Inst().LogWarning("scale object is null!");
                    return 1;
                }
                return this.scale.value;
            }
        }

        /// <summary>
        /// Table radius times scaleFactor: a table radius of 0.5 at scale 2 gives 1. Collision,
        /// range searches and target distances all use this scaled value.
        /// </summary>
        public double radius
        {
            get
            {
                return this.modelData.radius * this.scaleFactor;
            }
        }
        /// <summary>
        /// Scaled like radius. GetPoint uses it for head and body heights.
        /// </summary>
        public double height
        {
            get
            {
                return this.modelData.height * this.scaleFactor;
            }
        }
        public double rideheight
        {
            get
            {
                return this.modelData.rideHeight * this.scaleFactor;
            }
        }
        /// <summary>
        /// Reads the view object while pathTool is ready and the private field otherwise. The
        /// setter always writes the field but copies to the view only when ready, so the two can
        /// differ while the view moves on its own.
        /// </summary>
        public UnityEngine.Vector3 LocalPosition
        {
            get
            {
                if (this.pathTool.isReady)
                {
                    return this.pathTool.viewPathObj.LocalPosition;
                }
                return this._localPosition;
            }
            set
            {
                this._localPosition = value;
                if (this.pathTool.isReady)
                {
                    this.pathTool.viewPathObj.LocalPosition = value;
                }
            }
        }
        /// <summary>
        /// Ignores zero vectors, so a stalled rotation never wipes the facing. Otherwise it drops
        /// y, divides by the horizontal length, and pushes the result to the view object only when
        /// it differs.
        /// </summary>
        public virtual UnityEngine.Vector3 Forward
        {
            get
            {
                if (this.pathTool.isReady)
                {
                    return this.pathTool.viewPathObj.Forward;
                }
                return this._forward;
            }
            set
            {
                if (value == UnityEngine.Vector3.zero)
                {
                    return;
                }
                this._forward = value;
                this._forward.y = 0;
                this.forwardLength = (float)Math.Sqrt(value.x * value.x + value.z * value.z);
                this._forward /= this.forwardLength;
                if (this.pathTool.isReady && this._forward != this.pathTool.viewPathObj.Forward)
                {
                    this.pathTool.viewPathObj.Forward = this._forward;
                }
            }
        }


           

        /// <summary>
        /// 对应召唤物数据
        /// </summary>
        /// <value></value>
        public DictHeroSkillReleaseSummon.Model summonEnemyData
        {
            // Summon-table row for summon_enemy_id, looked up on each read.
            get
            {
                return this.manager.currentTableDataUtil.dictDataManager.dictHeroSkillReleaseSummon.GetModel(summon_enemy_id);
            }
        }
        /// <summary>
        /// 副本数据
        /// </summary>
        /// <returns></returns>
        public DictCopyEnemyManager.Model copyEnemyData
        {
            // Looked up through the DictCopyEnemyManager singleton rather than manager's table
            // data. copy_enemy_id -1 is used as given.
            get
            {
                return DictCopyEnemyManager.Instance.GetModel(copy_enemy_id);
            }
        }
        /// <summary>
        /// NONE when no row matches copy_enemy_id.
        /// </summary>
        public CopyEnemySubType copyenemyType
        {
            get
            {
                if (copyEnemyData != null)
                {
                    return (CopyEnemySubType)this.copyEnemyData.enemy_type;
                }
                return CopyEnemySubType.NONE;
            }
        }
        /// <summary>
        /// True only for rows with must_dead 1 and friend_type 0. Without a row it is false.
        /// </summary>
        public bool enemyMustDead
        {
            get
            {
                if (this.copyEnemyData != null)
                {
                    return this.copyEnemyData.must_dead == 1 && this.copyEnemyData.friend_type == 0;
                }
                return false;
            }
        }
        /// <summary>
        /// 场景敌人
        /// </summary>
        /// <returns></returns>
        public DictSceneEnemy.Model sceneEnemyData
        {
            // Keyed by the owning player's sceneMonsterID, not by any ID stored on the hero.
            get
            {
                return this.manager.currentTableDataUtil.dictDataManager.dictSceneEnemy.GetModel(this.player.sceneMonsterID);
            }
        }
        public SceneEnmeySubType sceneEnemyType
        {
            get
            {
                if (sceneEnemyData != null)
                {
                    return (SceneEnmeySubType)this.sceneEnemyData.enemyType;
                }
                return SceneEnmeySubType.NONE;
            }
        }

        /// <summary>
        /// 最近一次攻击我的人
        /// </summary>
        /// <value></value>
        public EngineHero LastAttacker
        {
            // Set by DoBeDamage for every resolved hit, including invincible ones. The death
            // events and kill credit read it.
            get
            {
                return this.lastAttacker;
            }
            set
            {
                this.lastAttacker = value;
            }
        }

        /// <summary>
        /// Only the main hero exports its target, and only when the value actually changes. Other
        /// heroes just store it.
        /// </summary>
        public EngineHero ConditionTarget
        {
            get { return conditionTarget; }
            set
            {
                if (this == this.manager.mainPlayerHero && this.conditionTarget != value)
                {
                    this.manager.exportDataUtil.ExportMainHeroConditionTarget(value);
                }
                this.conditionTarget = value;
            }
        }
        /// <summary>
        /// True when the hero is dead, outside battle, missing in either form, or in a safe state.
        /// Collision checks and the taunt short-cut skip heroes for which this is true.
        /// </summary>
        public bool IsInValid
        {
            get
            {
                return this.isDead || this.isEnterBattle == false || this.heroAttribtueManager.isMissing || this.isEnterSafe || this.heroAttribtueManager.IsSimpleMissing;
            }
        }
        /// <summary>
        /// Per-tick driver, and nothing runs before OnEnterBattle. Living heroes tick the AI and
        /// its helper functions (unless the room stops AI) and the split-path tool. Dead heroes
        /// skip those but still get the movement check and safe-area detection.
        /// </summary>
        public void OrderUpdate()
        {
            if (this.isEnterBattle == false)
            {
                return;
            }
            if (this.isDead == false)
            {
                if (this.aiUpdateActive && this.manager.roomData.StopHeroAI == false)
                {
                    this.heroInterface.OrderUpdate();
                    this.heroAIFunManager.OrderUpdate();
                }
                if (this.splitPathUpdateActive)
                {
                    this.splitPathTool.OrderUpdate();
                }
            }
            // Any change resets lastLocaPosition, but the event fires only when posChangeActive is
            // set and the horizontal move is over zeroDis (0.0001 squared). Because the baseline
            // resets every tick, a hero drifting 0.005 per tick never raises it.
            if (this.lastLocaPosition != this.LocalPosition)
            {
                if (this.posChangeActive && CommonUtil.SqrtDistanceNoY(this.lastLocaPosition, this.LocalPosition) > EngineHero.zeroDisSqrt)
                {
                    if (this.onPostHeroPosChanged != null)
                    {
                        this.onPostHeroPosChanged(this, this.lastLocaPosition, this.LocalPosition);
                    }
                }
                this.lastLocaPosition = this.LocalPosition;
            }

            // Runs every tick, dead or alive, so the battle type can update safety each frame.
            manager.battleTypeInterface.DetectHeroSafe(this);
        }

        /// <summary>
        /// Players check roomData.safeAreas in order and enter the first one that contains them; an
        /// area counts as safe when its campType is 4 or equals the hero's own camp. No match means
        /// leaving. NPCs always get isEnterSafe true, which makes them IsInValid, and every other
        /// type always gets false.
        /// </summary>
        public void DetectSafeState()
        {
            if (this.objType == ObjType.PLAYER)
            {
                // Stored only for players, since the other branches don't test position.
                lastDetectSafePos = this.LocalPosition;
                for (int i = 0; i < manager.roomData.safeAreas.Count; i++)
                {
                    if (manager.roomData.safeAreas[i].DetectHeroInSpace(this) == true)
                    {
                        // EnterSafeArea acts only when the hero isn't already inside an area.
                        // Moving straight from one area into an overlapping one therefore keeps
                        // the first area's ID and safe flag.
                        this.EnterSafeArea(manager.roomData.safeAreas[i].modelData.sence_safe_area_id, manager.roomData.safeAreas[i].modelData.campType == 4 || manager.roomData.safeAreas[i].modelData.campType == (int)this.logicCampType);
                        return;
                    }
                }
                this.LeaveSafeArea(this.currentSceneSafeID);
            }
            else if (this.objType == ObjType.NPC)
            {
                this.isEnterSafe = true;
            }
            else
            {
                this.isEnterSafe = false;
            }
        }
        #region state life fun
        /// <summary>
        /// Removes the invincibility stack that FUBENReady added.
        /// </summary>
        private void BornEventDone()
        {
            this.heroAttribtueManager.DescInflunceTypeVal(BufferInfluenceType.INVINCIBLE, 1);
        }
        /// <summary>
        /// The battle type decides how revival works; ChangeToReBorn restores HP and anger before
        /// calling this.
        /// </summary>
        public void ReBorn()
        {
            manager.battleTypeInterface.ReBron(this);
        }
        /// <summary>
        /// 副本初始化
        /// </summary>
        public void FUBENReady()
        {
            // Dungeon start. It runs Ready and enables components but leaves AIActive as it is,
            // unlike ReadyAndActiveAIWithComponents.
            this.Ready();
            this.ReadyComponent();
            // With a born row, the hero is invincible for delay_Time + up_time + down_time.
            // INVINCIBLE is a counter, so BornEventDone removes exactly this one stack.
            if (bornData != null)
            {
                this.heroAttribtueManager.AddInflunceTypeVal(BufferInfluenceType.INVINCIBLE, 1);
                bornTimeEventHandler = manager.timeEventManager.CreateEvent(this.BornEventDone, this.bornData.delay_Time + this.bornData.up_time + this.bornData.down_time);
            }
        }
        public void ReadyAndActiveAIWithComponents()
        {
            // Same start sequence as FUBENReady without spawn invincibility, and it switches the
            // AI on as well.
            this.Ready();
            this.ReadyComponent();
            this.AIActive = true;
        }
        /// <summary>
        /// Sets auto, readies the AI controller and its helper functions, then the buff, skill,
        /// ride and other skill managers and the path tool, and finally checks safe areas. Once
        /// pathTool reports isReady, LocalPosition and Forward switch to its view object.
        /// </summary>
        public void Ready()
        {
            this.auto = true;
            this.heroInterface.Ready();
            this.heroAIFunManager.Ready();

            this.heroBuffManager.Ready();
            this.remoteBuffManager.Ready();
            this.heroSkillManager.Ready();
            this.heroRideManager.Ready();
            this.heroChongxueSkillManager.Ready();
            this.heroxinjueManager.Ready();
            this.herotalismanManager.Ready();
            this.pathTool.Ready();
            this.DetectSafeState();
        }
        public void ReadyComponent()
        {
            this.splitPathUpdateActive = true;
            this.posChangeActive = true;
        }
        public void ClearComponent()
        {
            this.splitPathUpdateActive = false;
            this.posChangeActive = false;
        }
        /// <summary>
        /// Undoes Ready roughly in reverse: AI off, components off, managers and controller
        /// cleared, auto off, every stored timer and both move events deleted, and any split-path
        /// slot reserved on another hero released. Dead, MMODead and ChangeTohanatosis all call it
        /// before marking the hero dead.
        /// </summary>
        public void Clear()
        {
            this.AIActive = false;
            this.ClearComponent();

            this.pathTool.Clear();
            this.heroxinjueManager.Clear();
            this.heroChongxueSkillManager.Clear();
            this.herotalismanManager.Clear();

            this.heroRideManager.Clear();
            this.heroSkillManager.Clear();
            this.remoteBuffManager.Clear();
            this.heroBuffManager.Clear();
            this.heroAIFunManager.Clear();
            this.heroInterface.Clear();
            this.auto = false;
            this.manager.timeEventManager.Delete(this.breakTotalAutoEvent);
            this.manager.timeEventManager.Delete(this.speTimeEventHandler);
            this.manager.timeEventManager.Delete(this.speOverTimeEventHandler);
            this.manager.timeEventManager.Delete(this.bornTimeEventHandler);
            this.manager.timeEventManager.Delete(this.floatProtectTimeEventHandler);
            this.manager.heroMoveEventManager.Delete(ref this.heroSkillMoveLogic);
            this.manager.heroMoveEventManager.Delete(ref this.remoteSyncMoveLogic);
            // The split reservation lives in the target's splitPathTool, so it is released there.
            if (this.requestPathPosSplit != null)
                this.requestPathPosSplit.requestTarget.splitPathTool.DeleteRequestPathPosSplit(this.requestPathPosSplit);
        }
        /// <summary>
        /// With INVICIBLE_DEAD above 0, the hero enters near-death instead of dying. Otherwise
        /// pre-death handlers run while it still counts as alive, then come Clear, HP 0, isDead and
        /// the DEAD state. Summons report through their wrapper and others go into deadActors;
        /// post-death handlers run next, and non-summons finally notify roomData.
        /// </summary>
        public void Dead(ref EngineExportOnceData onceData)
        {
            //检查濒临死亡
            if (this.heroAttribtueManager.GetBufferInflunceTypeVal(BufferInfluenceType.INVICIBLE_DEAD) > 0f)
            {
                onceData.invicibleDeadActors.Add(this);
                // The buff value is used as the revive HP fraction: 0.5 revives at half of maxHp.
                this.ChangeTohanatosis(this.heroAttribtueManager.GetBufferInflunceTypeVal(BufferInfluenceType.INVICIBLE_DEAD));
            }
            else
            {
                if (this.onPreDeadHandler != null)
                {
                    this.onPreDeadHandler(this.lastAttacker, this);
                }
                this.Clear();
                this.heroAttribtueManager.hp = 0;
                this.isDead = true;
                this.heroInterface.SwitchState(HeroState.DEAD);
                if (this.isSummon)
                {
                    // Summons never go into deadActors; their wrapper decides what the death
                    // exports.
                    this.ownerSummon.OnDead(ref onceData);
                }
                else
                {
                    onceData.deadActors.Add(this);
                }
                if (this.onPostDeadHandler != null)
                {
                    this.onPostDeadHandler(this.lastAttacker, this);
                }
                if (this.isSummon == false)
                {
                    this.manager.roomData.OnCharactorDead(this, this.lastAttacker);
                }
            }
        }
        /// <summary>
        /// Same death sequence without the near-death check or summon routing. It also tells the
        /// player through PostPlayerHeroDead after the post-death handlers.
        /// </summary>
        public void MMODead()
        {
            if (this.onPreDeadHandler != null)
            {
                this.onPreDeadHandler(this.lastAttacker, this);
            }
            this.Clear();
            this.heroAttribtueManager.hp = 0;
            this.isDead = true;
            this.heroInterface.SwitchState(HeroState.DEAD);
            if (this.onPostDeadHandler != null)
            {
                this.onPostDeadHandler(this.lastAttacker, this);
            }
            player.PostPlayerHeroDead(this.lastAttacker, this);
            if (this.isSummon == false)
            {
                this.manager.roomData.OnCharactorDead(this, this.lastAttacker);
            }
        }
        #endregion
        /// <summary>
        /// 按朝向旋转角度后前方距离处的点
        /// </summary>
        /// <returns></returns>
        public UnityEngine.Vector3 DistanceToPoint(double distance, double angle, out UnityEngine.Vector3 dir)
        {
            // Rotates the facing by angle, normalises it, scales it by distance and offsets from
            // the current position. dir returns the unit direction that was used.
            dir = CommonUtil.Rotation(this.Forward, angle);
            dir = dir.normalized;

            UnityEngine.Vector3 next = (float)distance * dir;
            return next + LocalPosition;
        }
        /// <summary>
        /// Conversion value for a buff: (transformFactor + transformGrowUp × (level − 1)) × the
        /// property named by transformPropId. With factor 0.2, growth 0.05, level 3 and property
        /// value 1000 the result is (0.2 + 0.1) × 1000 = 300.
        /// </summary>
        public double GetTransValue(EngineBuff buff, int level)
        {
            return (buff.modelData.transformFactor + buff.modelData.transformGrowUp * (level - 1)) * this.heroAttribtueManager.GetPropValue((DictHeroAttrTypeEnum)buff.modelData.transformPropId);
        }
        #region




        /// <summary>
        /// Suspends auto for time and schedules ResumeTotalAuto, replacing any pending resume.
        /// While auto is already off the call does nothing, so a second break during a suspension
        /// neither extends nor shortens it.
        /// </summary>
        public void BreakTotalAuto(double time)
        {
            if (this.auto == true)
            {
                this.auto = false;
                this.manager.timeEventManager.Delete(this.breakTotalAutoEvent);
                this.breakTotalAutoEvent = manager.timeEventManager.CreateEvent(ResumeTotalAuto, time);
            }
        }

        internal void StartFakeModel()
        {
            this.isFake = true;
        }

        /// <summary>
        /// Timer target for BreakTotalAuto. It turns auto back on whatever happened in between,
        /// unless Clear deleted the timer first.
        /// </summary>
        public void ResumeTotalAuto()
        {
            this.auto = true;
        }

        internal void StopFakeModel()
        {
            this.isFake = false;
        }

        #endregion
        #region
        /// <summary>
        /// Setting the current value does nothing. A real change flips aiUpdateActive and calls
        /// ActiveAI or UnActiveAI exactly once.
        /// </summary>
        public bool AIActive
        {
            get
            {
                return this.aiUpdateActive;
            }
            set
            {
                if (this.aiUpdateActive == value)
                {
                    return;
                }
                this.aiUpdateActive = value;
                if (this.aiUpdateActive)
                {
                    this.heroInterface.ActiveAI();
                }
                else
                {
                    this.heroInterface.UnActiveAI();
                }
            }
        }
        #endregion
        #region battle state
        /// <summary>
        /// isEnterBattle gates all of OrderUpdate and feeds IsInValid.
        /// </summary>
        public void OnEnterBattle()
        {
            this.isEnterBattle = true;
        }
        public void OnLeaveBattle()
        {
            this.isEnterBattle = false;
        }
        #endregion
        #region safe state
        /// <summary>
        /// Acts only on the change from outside to inside. Repeated calls while inside, even with
        /// another area ID, change nothing.
        /// </summary>
        public void EnterSafeArea(int sceneSafeID, bool safe)
        {
            if (this.isInSafeArea == false)
            {
                this.isInSafeArea = true;
                this.OnEnterSafeArea(this.isInSafeArea, safe, sceneSafeID);
            }
        }
        /// <summary>
        /// Shared by entry and exit. Entry stores the area ID and exit stores -1; isEnterSafe takes
        /// the safe flag, which is always false on exit; only the main hero exports the change.
        /// </summary>
        private void OnEnterSafeArea(bool enter, bool safe, int sceneSafeID)
        {
            if (enter)
            {
                this.currentSceneSafeID = sceneSafeID;
            }
            else
            {
                this.currentSceneSafeID = -1;
            }
            this.isEnterSafe = safe;
            if (this.guid == this.manager.mainPlayerHero.guid)
            {
                this.manager.exportDataUtil.ExportSafeChanged(this, enter);
            }
        }
        /// <summary>
        /// Acts only when currently inside. The exit path stores -1 no matter which sceneSafeID is
        /// passed.
        /// </summary>
        public void LeaveSafeArea(int sceneSafeID)
        {
            if (this.isInSafeArea == true)
            {
                this.isInSafeArea = false;
                this.OnEnterSafeArea(this.isInSafeArea, false, sceneSafeID);
            }
        }
        #endregion
        #region skill
        /// <summary>
        /// Predicts which combo step pressing pressedSkillID would cast. If the current step of
        /// that combo allows inserting, it is the next combo step; otherwise the combo starts again
        /// at its first entry. Unlike IsManualAnySkillReady it uses no cast-ratio roll and leaves
        /// clickedSkillId alone.
        /// </summary>
        public bool IsPreDetectManualAnySkillReady(int pressedSkillID, out EngienSkill readySkill)
        {
            if (pressedSkillID > 0)
            {
                var pressedSkill = this.heroSkillManager.skills[pressedSkillID];
                // autoComboSkillIndex is read as 1-based: a stored 2 selects element [1] of the
                // combo list, so the stored value must be at least 1.
                int index = this.heroSkillManager.autoComboSkillIndex[pressedSkill.modelData.concludeSkillId];
                var currentSkill = this.heroSkillManager.comboSkills[pressedSkill.modelData.concludeSkillId][index - 1];
                EngienSkill targetSkill;
                if (currentSkill.canInsertNormal)
                {
                    targetSkill = this.heroSkillManager.GetNextComboSkill(currentSkill);
                }
                else
                {
                    targetSkill = this.heroSkillManager.comboSkills[pressedSkill.modelData.concludeSkillId][0];
                }
                if (IsSkillReady(targetSkill))
                {
                    readySkill = targetSkill;
                    return true;
                }

            }
            readySkill = null;
            return false;

        }
        /// <summary>
        /// Same combo step resolution for the queued requestSkillId, plus a roll: the step passes
        /// only if CastRadio is strictly greater than randomUtil.otherValue. clickedSkillId is
        /// reset to -1 on every path.
        /// </summary>
        public bool IsManualAnySkillReady(out EngienSkill readySkill)
        {
            if (this.heroSkillManager.requestSkillId > 0)
            {
                var skill = this.heroSkillManager.skills[this.heroSkillManager.requestSkillId];
                int index = this.heroSkillManager.autoComboSkillIndex[skill.modelData.concludeSkillId];
                var currentSkill = this.heroSkillManager.comboSkills[skill.modelData.concludeSkillId][index - 1];
                EngienSkill targetSkill;
                //可以插
                if (currentSkill.canInsertNormal)
                {
                    targetSkill = this.heroSkillManager.GetNextComboSkill(currentSkill);
                }
                else
                {
                    targetSkill = this.heroSkillManager.comboSkills[skill.modelData.concludeSkillId][0];
                }
                if (IsSkillReady(targetSkill) && targetSkill.CastRadio > this.randomUtil.otherValue)
                {
                    this.heroSkillManager.clickedSkillId = -1;
                    readySkill = targetSkill;
                    return true;
                }

            }
            this.heroSkillManager.clickedSkillId = -1;
            readySkill = null;
            return false;
        }
        /// <summary>
        /// 大招类型
        /// </summary>
        /// <param name="readySkill"></param>
        /// <returns></returns>
        protected bool IsUtlLogicReady(EngienSkill readySkill)
        {
            // Ultimate check: the skill manager allows it, the skill is ready, the attributes
            // allow ultimates, and anger and MP cover the cost. Costs are stored as negative
            // changes, so angerChange -100 needs at least 100 anger.
            if (!this.heroSkillManager.CouldUseSkill(readySkill))
            {
                return false;
            }
            if (!readySkill.IsReady)
            {
                return false;
            }
            if (!this.heroAttribtueManager.CanUtlAttack)
            {
                return false;
            }
            if (this.heroAttribtueManager.anger < -readySkill.modelData.angerChange)
            {
                return false;
            }
            if (this.heroAttribtueManager.mp < -readySkill.modelData.mpChange)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 没有考虑范围类型
        /// </summary>
        /// <param name="skill"></param>
        /// <returns></returns>
        public bool IsSkillReady(EngienSkill skill)
        {
            // A skill already being cast is never ready. Ultimates go through IsUtlLogicReady;
            // active skills need the skill-attack permission, manager approval and enough MP for
            // their negative mpChange; basic attacks need the normal-attack permission; any other
            // kind needs only its own IsReady.
            if (skill.skilling)
                return false;
            if (skill.modelData.kind == (int)SkillKindEnum.TerminateSkill)
            {
                return this.IsUtlLogicReady(skill);
            }
            else if (skill.modelData.kind == (int)SkillKindEnum.ActiveSkill)
            {
                return skill.IsReady && this.heroAttribtueManager.CanSkillAttack && this.heroSkillManager.CouldUseSkill(skill) && this.heroAttribtueManager.mp >= -skill.modelData.mpChange;
            }
            else if (skill.modelData.kind == (int)SkillKindEnum.Attack)
            {
                return skill.IsReady && this.heroAttribtueManager.CanNormalAttack;
            }
            else
            {
                return skill.IsReady;
            }
        }
        /// <summary>
        /// 先检查非通用技能，再检查通用技能
        /// 都不在范围内时返回释放距离最近的可用技能
        /// </summary>
        public virtual bool IsAnySkillReady(UnityEngine.Vector3 dis, out EngienSkill readySkill)
        {
            // A non-attack skill wins whenever one is in range. Otherwise the two fallbacks are
            // compared: with a dis length of 5, ready non-attack skills of range 3 and 4 and an
            // attack of range 2, the result is the range-2 attack and false. readySkill is null
            // only when no skill passed the checks.
            EngienSkill searchSkill = null;
            if (IsOrderSkillReady(dis, out readySkill))
            {
                return true;
            }
            searchSkill = readySkill;
            if (IsNormalSkillReady(dis, out readySkill))
            {
                return true;
            }
            if (searchSkill == null)
            {
                searchSkill = readySkill;
            }
            else if (readySkill != null)
            {
                if (readySkill.modelData.releaseRange < searchSkill.modelData.releaseRange)
                {
                    searchSkill = readySkill;
                }
            }
            readySkill = searchSkill;
            return false;
        }
        /// <summary>
        /// 仅检查
        /// 1、通用技能并执行判定
        /// </summary>
        /// <param name="dis"></param>
        /// <param name="readySkill"></param>
        /// <returns></returns>
        public bool IsNormalSkillReady(UnityEngine.Vector3 dis, out EngienSkill readySkill)
        {
            // Scans orderConcludeSkillId in order, basic attacks only. It returns the first that
            // is ready, passes the cast-ratio roll (CastRadio not below otherValue), meets any
            // lowerHP condition and reaches dis. The fallback tracks the shortest release range
            // among skills that passed, updated before the range test.
            EngienSkill searchSkill = null;
            for (var i = 0; i < this.heroSkillManager.orderConcludeSkillId.Count; i++)
            {
                EngienSkill temSkill = this.heroSkillManager.skills[this.heroSkillManager.orderConcludeSkillId[i]];
                if (temSkill.modelData.kind != (int)SkillKindEnum.Attack)
                {
                    continue;
                }

                if (!IsSkillReady(temSkill))
                {
                    continue;
                }
                if (temSkill.CastRadio < this.randomUtil.otherValue)
                {
                    continue;
                }
                // A lowerHP above 0 needs at least one living hero on roomData.currentAttacker
                // with hp/maxHp at or below it. lowerHP 0.3 passes for a hero at 250/1000 = 0.25.
                if (temSkill.modelData.lowerHP > 0)
                {
                    bool couldPass = false;
                    foreach (var temHero in this.manager.roomData.currentAttacker.heros)
                    {
                        if (temHero.heroAttribtueManager.hp > 0 && temHero.heroAttribtueManager.hp / temHero.heroAttribtueManager.maxHp.value <= temSkill.modelData.lowerHP)
                        {
                            couldPass = true;
                        }
                    }
                    if (!couldPass)
                    {
                        continue;
                    }
                }
                if (searchSkill == null)
                {
                    searchSkill = temSkill;
                }
                else if (temSkill.modelData.releaseRange < searchSkill.modelData.releaseRange)
                {
                    searchSkill = temSkill;
                }

                // The first in-range skill wins even if a later one has a shorter range, so list
                // order is the priority.
                if (temSkill.modelData.releaseRange >= dis.magnitude)
                {
                    readySkill = temSkill;
                    return true;
                }
            }
            readySkill = searchSkill;

            return false;
        }
        /// <summary>
        /// Same scan as IsNormalSkillReady but skips passive skills and basic attacks instead, so
        /// it covers ultimates, active skills and any other kinds.
        /// </summary>
        public bool IsOrderSkillReady(UnityEngine.Vector3 dis, out EngienSkill readySkill)
        {
            EngienSkill searchSkill = null;
            for (var i = 0; i < this.heroSkillManager.orderConcludeSkillId.Count; i++)
            {
                EngienSkill skill = this.heroSkillManager.skills[this.heroSkillManager.orderConcludeSkillId[i]];
                if (skill.modelData.kind == (int)SkillKindEnum.PassiveSkill)
                {
                    continue;
                }
                if (skill.modelData.kind == (int)SkillKindEnum.Attack)
                {
                    continue;
                }
                

                if (!IsSkillReady(skill))
                {
                    continue;
                }

                if (skill.CastRadio < this.randomUtil.otherValue)
                {
                    continue;
                }
                if (skill.modelData.lowerHP > 0)
                {
                    bool couldPass = false;
                    foreach (var temHero in this.manager.roomData.currentAttacker.heros)
                    {
                        if (temHero.heroAttribtueManager.hp > 0 && temHero.heroAttribtueManager.hp / temHero.heroAttribtueManager.maxHp.value <= skill.modelData.lowerHP)
                        {
                            couldPass = true;
                        }
                    }
                    if (!couldPass)
                    {
                        continue;
                    }
                }
                if (searchSkill == null)
                {
                    searchSkill = skill;
                }
                else if (skill.modelData.releaseRange < searchSkill.modelData.releaseRange)
                {
                    searchSkill = skill;
                }

                if (skill.modelData.releaseRange >= dis.magnitude)
                {
                    readySkill = skill;
                    return true;
                }
            }
            readySkill = searchSkill;
            return false;
        }

        /// <summary>
        /// Stores the current skill's orderNum as its combo's position. The manual checks later
        /// read it back minus one to find the current step, so currentSkill must be set.
        /// </summary>
        public void InCreaseAutoNomalIndex()
        {
            this.heroSkillManager.autoComboSkillIndex[this.heroSkillManager.currentSkill.modelData.concludeSkillId] = this.heroSkillManager.currentSkill.orderNum;
        }

        #endregion
        #region Attack
        /// <summary>
        /// 施放主动技能
        /// </summary>
        /// <param name="readySkill"></param>
        /// <param name="target"></param>
        public void MainHeroCastSkill(EngienSkill readySkill, EngineHero target)
        {
            // Local cast: clears the condition-target skill, interrupts any current skill and
            // accorded move, switches to ATTACKING, then reseeds from the next random value before
            // BeginSkill, so the cast's rolls start from a new seed.
            this.heroSkillManager.ConditionTargetSkill = null;
            this.Interrupt(true);
            this.heroInterface.SwitchState(HeroState.ATTACKING);
            this.heroSkillManager.currentSkill = readySkill;
            // randomUtil.value is read before SetSeed replaces the seed, and its product with
            // RANDOMSEED_FAC is truncated to long.
            this.CorrectRandomSeed((long)(this.randomUtil.value * EngineHero.RANDOMSEED_FAC));
            this.heroSkillManager.currentSkill.BeginSkill(target, 0);

            // In MMO scenes the start is reported after BeginSkill, with the skill's
            // startSkillServerUtcTime and the target.
            if(manager.sceneType == CysaVel.SceneType.MMO){
                SceneNetSendManager.SendCSHeroStartSkillOperation(this,heroSkillManager.currentSkill.modelData.id,heroSkillManager.currentSkill.startSkillServerUtcTime,target);
            }

        }
        /// <summary>
        /// 自动释放技能
        /// </summary>
        /// <param name="skill"></param>
        public void PassitiveCastSkill(EngienSkill skill)
        {
            // Same sequence as MainHeroCastSkill with no target and no server report.
            this.heroSkillManager.ConditionTargetSkill = null;
            this.Interrupt(true);
            this.heroInterface.SwitchState(HeroState.ATTACKING);
            this.heroSkillManager.currentSkill = skill;
            this.CorrectRandomSeed((long)(this.randomUtil.value * EngineHero.RANDOMSEED_FAC));
            this.heroSkillManager.currentSkill.BeginSkill(null, 0);
        }

        public void SimpleCastSkill(EngienSkill skill, EngineHero target = null)
        {
            // Same as PassitiveCastSkill, except an optional target is passed to BeginSkill.
            this.heroSkillManager.ConditionTargetSkill = null;
            this.Interrupt(true);
            this.heroInterface.SwitchState(HeroState.ATTACKING);
            this.heroSkillManager.currentSkill = skill;
            this.CorrectRandomSeed((long)(this.randomUtil.value * EngineHero.RANDOMSEED_FAC));
            this.heroSkillManager.currentSkill.BeginSkill(target, 0);
        }

        public void CastSpaceSkill(EngienSkill skill)
        {
            // Skips the interrupt and the condition-target reset and calls CastSpaceSkill instead
            // of BeginSkill. Any running skill is left to the skill object.
            this.heroInterface.SwitchState(HeroState.ATTACKING);
            this.heroSkillManager.currentSkill = skill;
            this.CorrectRandomSeed((long)(this.randomUtil.value * EngineHero.RANDOMSEED_FAC));
            this.heroSkillManager.currentSkill.CastSpaceSkill();
        }
        /// <summary>
        /// 释放服务器标记技能
        /// </summary>
        /// <param name="skill"></param>
        public void CastRemoteSkill(EngienSkill skill, EngineHero target, double startSkillTime, long seedTime)
        {
            // Server-marked cast. The seed comes from seedTime rather than randomUtil, and
            // BeginSkill gets the given start time instead of 0, so this cast's rolls depend only
            // on the supplied value.
            this.heroSkillManager.ConditionTargetSkill = null;
            this.Interrupt(true);
            this.heroInterface.SwitchState(HeroState.ATTACKING);
            this.heroSkillManager.currentSkill = skill;
            this.CorrectRandomSeed(seedTime);
            this.heroSkillManager.currentSkill.BeginSkill(target, startSkillTime);
        }
        public void BeginSkillEvent(EngienSkill skill)
        {

        }
        public void EndSkillEvent(EngienSkill skill)
        {
            // Lets the owning player react when a skill ends.
            this.player.EndSkill(skill);
        }
        public void InterruptSkillEvent(EngienSkill skill)
        {

            // Lets the owning player react when a skill is interrupted.
            this.player.InterruptSkill(skill);
        }
        #endregion
        #region 目标判断优先
        /// <summary>
        /// 获取最近敌人
        /// </summary>
        /// <param name="distance"></param>
        /// <returns></returns>
        public EngineHero GetConditinTargetEnemyInNavRange(out UnityEngine.Vector3 distance, double radius, List<EngineHero> exclusiveHeros = null)
        {
            // Candidates are enemies within radius plus this hero's own radius in a full circle,
            // minus those outside nav range and those RemoveUnConditionHero drops. A non-zero
            // logicTargetDir picks the enemy closest to that direction; otherwise the room's
            // main-hero auto flags choose between plain nearest and closest to the facing.
            var targets = this.manager.GetValidHerosByTargetType(this, TargetType.ENERMY, exclusiveHeros);
            targets = this.manager.GetHerosByRange(this.LocalPosition, radius + this.radius, 360, this.Forward, targets, ReleaseRangeType.Circle);
            this.manager.RemoveUnNavRangeHero(this.LocalPosition, ref targets);
            this.manager.RemoveUnConditionHero(ref targets);
            if (targets.Count == 0)
            {
                distance = UnityEngine.Vector3.zero;
                return null;
            }
            EngineHero target = null;
            if (this.logicTargetDir != UnityEngine.Vector3.zero)
            {
                UnityEngine.Vector3 dir = this.logicTargetDir;
                target = this.manager.GetNearestDirByCharactos(this, dir, targets);
            }
            else
            {
                if (manager.roomData.IsMainHeroBotnAutoBattle || manager.roomData.IsMainHeroAutoBattle)
                {
                    UnityEngine.Vector3 tempDistance;
                    target = this.manager.GetNeareast(this, targets, out tempDistance);
                }
                else
                {
                    UnityEngine.Vector3 dir = this.Forward;
                    target = this.manager.GetNearestDirByCharactos(this, dir, targets);
                }
            }
            if (target == null)
            {
                distance = UnityEngine.Vector3.zero;
                return null;
            }
            // distance comes from CommonUtil.GetDistance using both radii. When nothing qualifies
            // it is the zero vector and the result is null.
            distance = CommonUtil.GetDistance(this.LocalPosition, this.radius, target.LocalPosition, target.radius);
            return target;


        }
        /// <summary>
        /// 获取最近敌人
        /// </summary>
        /// <param name="distance"></param>
        /// <returns></returns>
        public EngineHero GetConditinTargetEnemy(out UnityEngine.Vector3 distance, double radius, List<EngineHero> exclusiveHeros = null)
        {
            // A valid taunt source short-circuits the search. Compared with the nav-range variant,
            // this skips the nav filter, removes itself from the candidates and uses this hero's
            // own auto flags instead of the room's.
            if (this.sneerTarget != null && this.sneerTarget.IsInValid == false)
            {

                distance = CommonUtil.GetDistance(this.LocalPosition, this.radius, sneerTarget.LocalPosition, sneerTarget.radius);
                return sneerTarget;
            }
            var targets = this.manager.GetValidHerosByTargetType(this, TargetType.ENERMY, exclusiveHeros);
            targets = this.manager.GetHerosByRange(this.LocalPosition, radius + this.radius, 360, this.Forward, targets, ReleaseRangeType.Circle);
            this.manager.RemoveUnConditionHero(ref targets);
            targets.Remove(this);
            if (targets.Count == 0)
            {
                distance = UnityEngine.Vector3.zero;
                return null;
            }
            EngineHero target = null;
            if (this.logicTargetDir != UnityEngine.Vector3.zero)
            {
                UnityEngine.Vector3 dir = this.logicTargetDir;
                target = this.manager.GetNearestDirByCharactos(this, dir, targets);
            }
            else
            {
                if (this.IsBotnAutoBattle || this.IsAutoBattle)
                {
                    UnityEngine.Vector3 tempDistance;
                    target = this.manager.GetNeareast(this, targets, out tempDistance);
                }
                else
                {
                    UnityEngine.Vector3 dir = this.Forward;
                    target = this.manager.GetNearestDirByCharactos(this, dir, targets);
                }
            }
            if (target == null)
            {
                distance = UnityEngine.Vector3.zero;
                return null;
            }
            distance = CommonUtil.GetDistance(this.LocalPosition, this.radius, target.LocalPosition, target.radius);
            return target;


        }
        #endregion

        /// <summary>
        /// Picks number indexes below max. When max &lt;= number it returns every index from 0 to
        /// max-1 in order with no randomness: max 3 and number 5 give [0,1,2]. Otherwise each slot
        /// draws from OtherRange and redraws on a repeat, giving up after 11 redraws, so uniqueness
        /// holds only when a new value turns up within that limit.
        /// </summary>
        public int[] MultiRandomFromRange(int max, int number)
        {
            if (max <= number)
            {
                int[] results = new int[max];
                for (int i = 0; i < max; i++)
                {
                    results[i] = i;
                }
                return results;
            }
            else
            {
                List<int> tems = new List<int>(number);
                for (int i = 0; i < number; i++)
                {
                    var rand = this.randomUtil.OtherRange(0, max);
                    int count = 0;
                    while (tems.IndexOf(rand) != -1)
                    {
                        rand = this.randomUtil.OtherRange(0, max);
                        //防止死循环
                        count++;
                        if (count > 10)
                        {
                            break;
                        }
                    }
                    tems.Add(rand);
                }
                return tems.ToArray();
            }
        }
        /// <summary>
        /// Only chs and number affect the result: random indexes from MultiRandomFromRange are
        /// mapped onto chs. The centre, radius, angle, direction, range type and exclusion list are
        /// not read.
        /// </summary>
        public List<EngineHero> GetRandomHerosByRange(UnityEngine.Vector3 center, double radius, double angle, UnityEngine.Vector3 dir, List<EngineHero> chs, int number, ReleaseRangeType releaseRangeType, List<EngineHero> exclusiveHeros = null)
        {
            int[] indexs = this.MultiRandomFromRange(chs.Count, number);
            List<EngineHero> finaryTempHeros = new List<EngineHero>();
            for (int i = 0; i < indexs.Length; i++)
            {
                finaryTempHeros.Add(chs[indexs[i]]);
            }
            return finaryTempHeros;
        }
        /// <summary>
        /// 能否被对应飘起
        /// </summary>
        /// <param name="castData"></param>
        /// <returns></returns>
        public bool CouldBeCauseFloatBySkill(SkillCast castData)
        {
            // Launch checks share one order. Invincibility and super pa-body always refuse. Unless
            // the cast's ignoreBuffFactor contains 68, simple pa-body and the immunity bit for the
            // state refuse too. Float protection refuses next. Finally the cast must cause exactly
            // this state and couldBeCauseHit must allow it from the current speState.
            if (heroAttribtueManager.Invince)
            {
                return false;
            }
            if (heroAttribtueManager.IsSuperPabody)
            {
                return false;
            }
            if (castData.modelData.ignoreBuffFactor.Contains(68))
            {
            }
            else
            {
                if (heroAttribtueManager.IsSimplepaBody)
                {
                    return false;
                }
                // immuneSpeAttackState is a bit mask indexed by SpeState value, so a set bit (1 <<
                // FLOAT) means float immunity.
                if ((heroAttribtueManager.immuneSpeAttackState & (uint)(1 << (int)BehitState.FLOAT)) != 0)
                {
                    return false;
                }

            }
            if (isFloatProtect)
            {
                return false;
            }
            bool result = false;
            if (castData.modelData.CauseSpeState == (int)BehitState.FLOAT)
            {
                // From NORMAL a float is allowed; from SKILL_MOVE nothing is.
                if (couldBeCauseHit[this.speState].Contains((SpeState)castData.modelData.CauseSpeState))
                {
                    result = true;
                }
            }
            return result;
        }
        public bool CouldBeCauseHitFlyBySkill(SkillCast castData)
        {
            // Same checks for HIT_FLY. From FLOAT_BIG a hit-fly is allowed; from SKILL_MOVE it is
            // not.
            if (heroAttribtueManager.Invince)
            {
                return false;
            }
            if (heroAttribtueManager.IsSuperPabody)
            {
                return false;
            }
            if (castData.modelData.ignoreBuffFactor.Contains(68))
            {
            }
            else
            {
                if (heroAttribtueManager.IsSimplepaBody)
                {
                    return false;
                }
                if ((heroAttribtueManager.immuneSpeAttackState & (uint)(1 << (int)BehitState.HIT_FLY)) != 0)
                {
                    return false;
                }
            }
            if (isFloatProtect)
            {
                return false;
            }
            bool result = false;
            if (castData.modelData.CauseSpeState == (int)BehitState.HIT_FLY)
            {
                if (couldBeCauseHit[this.speState].Contains((SpeState)castData.modelData.CauseSpeState))
                {
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// 能否被对应二段飘起
        /// </summary>
        /// <param name="castData"></param>
        /// <returns></returns>
        public bool CouldBeCauseFloat2BySkill(SkillCast castData)
        {
            // Big-float check without the float-protection test, so a protected hero can still be
            // launched into FLOAT_BIG when couldBeCauseHit allows it.
            if (heroAttribtueManager.Invince)
            {
                return false;
            }
            if (heroAttribtueManager.IsSuperPabody)
            {
                return false;
            }
            if (castData.modelData.ignoreBuffFactor.Contains(68))
            {
            }
            else
            {
                if (heroAttribtueManager.IsSimplepaBody)
                {
                    return false;
                }
                if ((heroAttribtueManager.immuneSpeAttackState & (uint)(1 << (int)BehitState.FLOAT_BIG)) != 0)
                {
                    return false;
                }
            }
            bool result = false;
            if (castData.modelData.CauseSpeState == (int)BehitState.FLOAT_BIG)
            {
                if (couldBeCauseHit[this.speState].Contains((SpeState)castData.modelData.CauseSpeState))
                {
                    result = true;
                }
            }
            return result;
        }
        public bool CouldBeCauseHitBySkill(SkillCast castData)
        {
            // Plain hit. After the shared invincibility, pa-body and NORMAL-immunity tests it
            // returns true without checking couldBeCauseHit, the cast's CauseSpeState or float
            // protection.
            if (heroAttribtueManager.Invince)
            {
                return false;
            }
            if (heroAttribtueManager.IsSuperPabody)
            {
                return false;
            }
            if (castData.modelData.ignoreBuffFactor.Contains(68))
            {
            }
            else
            {
                if (heroAttribtueManager.IsSimplepaBody)
                {
                    return false;
                }
                if ((heroAttribtueManager.immuneSpeAttackState & (uint)(1 << (int)BehitState.NORMAL)) != 0)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 拉近
        /// </summary>
        /// <param name="castData"></param>
        /// <returns></returns>
        public bool CouldeBeSkillMoveBySkill(SkillCast castData)
        {
            // Pull check. A target in FLOAT or FLOAT_BIG is accepted before the SKILL_MOVE
            // immunity bit is read, so floating heroes can be pulled despite that immunity. When
            // ignoreBuffFactor contains 68 the bit isn't read at all, and neither float protection
            // nor couldBeCauseHit is consulted.
            if (heroAttribtueManager.Invince)
            {
                return false;
            }
            if (heroAttribtueManager.IsSuperPabody)
            {
                return false;
            }
            if (castData.modelData.ignoreBuffFactor.Contains(68))
            {
            }
            else
            {
                if (heroAttribtueManager.IsSimplepaBody)
                {
                    return false;
                }
                if (speState == SpeState.FLOAT_BIG || speState == SpeState.FLOAT)
                {
                    return true;
                }
                if ((heroAttribtueManager.immuneSpeAttackState & (uint)(1 << (int)BehitState.SKILL_MOVE)) != 0)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 击倒
        /// </summary>
        /// <param name="castData"></param>
        /// <returns></returns>
        public bool CouldBeHitDownBySkill(SkillCast castData)
        {
            // Same checks as the float test, for HIT_DOWN. The table allows HIT_DOWN from states
            // such as NORMAL, FLOAT and HIT_FLY, but never from HIT_DOWN itself.
            if (heroAttribtueManager.Invince)
            {
                return false;
            }

            if (heroAttribtueManager.IsSuperPabody)
            {
                return false;
            }
            if (castData.modelData.ignoreBuffFactor.Contains(68))
            {
            }
            else
            {
                if (heroAttribtueManager.IsSimplepaBody)
                {
                    return false;
                }
                if ((heroAttribtueManager.immuneSpeAttackState & (uint)(1 << (int)BehitState.HIT_DOWN)) != 0)
                {
                    return false;
                }
            }
            if (isFloatProtect)
            {
                return false;
            }
            bool result = false;
            if (castData.modelData.CauseSpeState == (int)BehitState.HIT_DOWN)
            {
                if (couldBeCauseHit[this.speState].Contains((SpeState)castData.modelData.CauseSpeState))
                {
                    result = true;
                }
            }
            return result;
        }
        public bool CouldBeBebeforDownBySkill(SkillCast castData)
        {
            // Same checks for BEFORE_DOWN, which the table never allows while already in
            // BEFORE_DOWN.
            if (heroAttribtueManager.Invince)
            {
                return false;
            }
            if (heroAttribtueManager.IsSuperPabody)
            {
                return false;
            }
            if (castData.modelData.ignoreBuffFactor.Contains(68))
            {
            }
            else
            {
                if (heroAttribtueManager.IsSimplepaBody)
                {
                    return false;
                }
                if ((heroAttribtueManager.immuneSpeAttackState & (uint)(1 << (int)BehitState.BEFORE_DOWN)) != 0)
                {
                    return false;
                }
            }
            if (isFloatProtect)
            {
                return false;
            }
            bool result = false;
            if (castData.modelData.CauseSpeState == (int)BehitState.BEFORE_DOWN)
            {
                if (couldBeCauseHit[this.speState].Contains((SpeState)castData.modelData.CauseSpeState))
                {
                    result = true;
                }
            }
            return result;
        }
        public bool CouldBeAfterDownBySkill(SkillCast castData)
        {
            // Same checks for AFTER_DOWN, which the table never allows while already in
            // AFTER_DOWN.
            if (heroAttribtueManager.Invince)
            {
                return false;
            }
            if (heroAttribtueManager.IsSuperPabody)
            {
                return false;
            }
            if (castData.modelData.ignoreBuffFactor.Contains(68))
            {
            }
            else
            {
                if (heroAttribtueManager.IsSimplepaBody)
                {
                    return false;
                }
                if ((heroAttribtueManager.immuneSpeAttackState & (uint)(1 << (int)BehitState.AFTER_DOWN)) != 0)
                {
                    return false;
                }
            }
            if (isFloatProtect)
            {
                return false;
            }
            bool result = false;
            if (castData.modelData.CauseSpeState == (int)BehitState.AFTER_DOWN)
            {
                if (couldBeCauseHit[this.speState].Contains((SpeState)castData.modelData.CauseSpeState))
                {
                    result = true;
                }
            }
            return result;
        }

        #region state give values
        /// <summary>
        /// Every hit-state entry cancels the current skill and move logic unconditionally (accord
        /// false), deletes pending hit-state timers, sets the new state, switches to
        /// OUTOFCONTROLLER and schedules the state's end after duration.
        /// </summary>
        private void ChangToFloat(double duration)
        {
            this.Interrupt(false);
            this.InterruptSpeState();
            // On the first launch of a juggle, for heroes where IsFloatAttenuation holds, a
            // protection timer starts using the float time looked up by floatTime count and battle
            // type. isFloating stops later launches from restarting it until ChangeToFloatProtect
            // runs.
            if (!isFloating && IsFloatAttenuation())
            {
                isFloating = true;
                this.InterruptFloatProtect();
                DictFloatTime.Model floatData = DictDataManager.Instance.dictFloatTime.GetFloattimeByCount(floatTime, (int)SceneManager.Instance.battleType);
                floatProtectTimeEventHandler = manager.timeEventManager.CreateEvent(ChangeToFloatProtect, floatData.floatTime);
            }
            this.speState = SpeState.FLOAT;
            this.heroInterface.SwitchState(HeroState.OUTOFCONTROLLER);

            speTimeEventHandler = manager.timeEventManager.CreateEvent(ChangeToFloatOverOutOfController, duration);
        }
        /// <summary>
        /// Cancels any float-protection timers instead of starting one, and its end handler never
        /// grants protection.
        /// </summary>
        private void ChangToBigFloat(double duration)
        {
            this.Interrupt(false);
            this.InterruptSpeState();
            this.InterruptFloatProtect();
            this.speState = SpeState.FLOAT_BIG;
            this.heroInterface.SwitchState(HeroState.OUTOFCONTROLLER);

            speTimeEventHandler = manager.timeEventManager.CreateEvent(ChangeToBigFloatOverOutOfController, duration);
        }
        /// <summary>
        /// Same protection start as ChangToFloat. It ends through ChangeToFlyOverOutOfController,
        /// whose recovery uses the fly animation.
        /// </summary>
        private void ChangeToFly(double duration)
        {
            this.Interrupt(false);
            this.InterruptSpeState();
            if (!isFloating && IsFloatAttenuation())
            {
                isFloating = true;

                this.InterruptFloatProtect();
                DictFloatTime.Model floatData = DictDataManager.Instance.dictFloatTime.GetFloattimeByCount(floatTime, (int)SceneManager.Instance.battleType);
                floatProtectTimeEventHandler = manager.timeEventManager.CreateEvent(ChangeToFloatProtect, floatData.floatTime);
            }

            this.speState = SpeState.HIT_FLY;
            this.heroInterface.SwitchState(HeroState.OUTOFCONTROLLER);
            speTimeEventHandler = manager.timeEventManager.CreateEvent(ChangeToFlyOverOutOfController, duration);
        }
        /// <summary>
        /// A normal hit stores NORMAL, the same value ClearSpeState restores, and cancels both
        /// float-protection timers, including the pending count reset.
        /// </summary>
        private void ChangToHit(double duration)
        {
            this.Interrupt(false);
            this.InterruptSpeState();
            this.InterruptFloatProtect();
            this.speState = SpeState.NORMAL;
            this.heroInterface.SwitchState(HeroState.OUTOFCONTROLLER);
            speTimeEventHandler = manager.timeEventManager.CreateEvent(ChangeToHitOver, duration);
        }
        /// <summary>
        /// Same protection start as ChangToFloat, ending through
        /// ChangeToHitDownOverOutOfController.
        /// </summary>
        private void ChangeToHitDown(double duration)
        {
            this.Interrupt(false);
            this.InterruptSpeState();
            if (!this.isFloating && this.IsFloatAttenuation())
            {
                isFloating = true;
                this.InterruptFloatProtect();
                DictFloatTime.Model floatData = DictDataManager.Instance.dictFloatTime.GetFloattimeByCount(floatTime, (int)SceneManager.Instance.battleType);
                floatProtectTimeEventHandler = manager.timeEventManager.CreateEvent(ChangeToFloatProtect, floatData.floatTime);
            }
            this.speState = SpeState.HIT_DOWN;
            this.heroInterface.SwitchState(HeroState.OUTOFCONTROLLER);
            speTimeEventHandler = manager.timeEventManager.CreateEvent(ChangeToHitDownOverOutOfController, duration);
        }

        /// <summary>
        /// duration is not used. The end handler runs after a delay of 0, and the recovery time
        /// comes from the 'down' and 'up' animation lengths scheduled there.
        /// </summary>
        private void ChangeToAfterDown(double duration)
        {
            this.Interrupt(false);
            this.InterruptSpeState();
            if (!isFloating && this.IsFloatAttenuation())
            {
                isFloating = true;
                this.InterruptFloatProtect();
                DictFloatTime.Model floatData = DictDataManager.Instance.dictFloatTime.GetFloattimeByCount(floatTime, (int)SceneManager.Instance.battleType);
                floatProtectTimeEventHandler = manager.timeEventManager.CreateEvent(ChangeToFloatProtect, floatData.floatTime);
            }
            this.speState = SpeState.AFTER_DOWN;
            this.heroInterface.SwitchState(HeroState.OUTOFCONTROLLER);
            speTimeEventHandler = manager.timeEventManager.CreateEvent(ChangeToAfterDownOverOutOfController, 0);
        }
        /// <summary>
        /// duration is not used. The end handler runs after a delay of 0 and schedules recovery
        /// from the 'down_2' and 'up_2' animation lengths.
        /// </summary>
        private void ChangeToBeforeDown(double duration)
        {
            this.Interrupt(false);
            this.InterruptSpeState();
            if (!isFloating && this.IsFloatAttenuation())
            {
                isFloating = true;
                this.InterruptFloatProtect();
                DictFloatTime.Model floatData = DictDataManager.Instance.dictFloatTime.GetFloattimeByCount(floatTime, (int)SceneManager.Instance.battleType);
                floatProtectTimeEventHandler = manager.timeEventManager.CreateEvent(ChangeToFloatProtect, floatData.floatTime);
            }
            this.speState = SpeState.BEFORE_DOWN;
            this.heroInterface.SwitchState(HeroState.OUTOFCONTROLLER);
            speTimeEventHandler = manager.timeEventManager.CreateEvent(ChangeToBeforeDownOverOutOfController, 0);
        }
        /// <summary>
        /// Shield-break and guard reactions leave speState as it is. They only lock control until
        /// ChangeToBreakOver or ChangeToGuardOver calls ClearSpeState.
        /// </summary>
        private void ChangeToBreak(double duration)
        {
            this.Interrupt(false);
            this.InterruptSpeState();
            this.InterruptFloatProtect();

            this.heroInterface.SwitchState(HeroState.OUTOFCONTROLLER);
            speTimeEventHandler = manager.timeEventManager.CreateEvent(ChangeToBreakOver, duration);
        }
        private void ChangeToGuard(double duration)
        {
            this.Interrupt(false);
            this.InterruptSpeState();
            this.InterruptFloatProtect();
            this.heroInterface.SwitchState(HeroState.OUTOFCONTROLLER);
            speTimeEventHandler = manager.timeEventManager.CreateEvent(ChangeToGuardOver, duration);
        }
        private void ClearFloatProtect()
        {
            isFloatProtect = false;
        }
        /// <summary>
        /// Resets the juggle count, so the next protection cycle looks up the float-time table from
        /// count 0.
        /// </summary>
        private void ClearFloatData()
        {
            floatTime = 0;
        }
        /// <summary>
        /// Returns to NORMAL. It switches to IDLE only if the hero is alive and no buff keeps it
        /// out of control, so stun and similar locks keep their state.
        /// </summary>
        public void ClearSpeState()
        {
            this.speState = SpeState.NORMAL;
            if (!this.isDead && !this.heroAttribtueManager.IsOutOfController)
            {
                this.heroInterface.SwitchState(HeroState.IDLE);
            }
        }
        public void ChangeToHitOver()
        {
            this.ClearSpeState();
        }
        public void ChangeToBreakOver()
        {
            this.ClearSpeState();
        }
        public void ChangeToGuardOver()
        {
            this.ClearSpeState();
        }
        /// <summary>
        /// 兼顾浮空保护概率
        /// </summary>
        public void ChangeToFloatOverOutOfController()
        {
            // End of a float. It drops any pending get-up timer, resets speState, applies float
            // protection if it applies to this hero, and then keeps the hero out of control for
            // the 'ftd_1_3' plus 'up' animation lengths before ClearSpeState. With lengths of 0.8
            // and 0.6 that is 1.4.
            if (this.speOverTimeEventHandler != null)
            {
                this.manager.timeEventManager.Delete(speOverTimeEventHandler);
            }
            this.speState = SpeState.NORMAL;
            // ChangeToFloatProtect may switch to IDLE, but the OUTOFCONTROLLER switch at the end
            // overrides it for the get-up time.
            this.ChangeToFloatProtect();
            float ftdTime = 0.0f;
            float upTime = 0.0f;
            var ftd = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(this.modelData.resoureName, "ftd_1_3");
            var up = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(this.modelData.resoureName, "up");
            ftdTime = ftd.animLength;
            upTime = up.animLength;
            speOverTimeEventHandler = manager.timeEventManager.CreateEvent(ClearSpeState, upTime + ftdTime);
            this.heroInterface.SwitchState(HeroState.OUTOFCONTROLLER);
        }
        /// <summary>
        /// 浮空保护概率
        /// </summary>
        public void ChangeToFloatProtect()
        {
            // Runs only for heroes where IsFloatAttenuation holds. It counts the juggle, ends the
            // floating phase, turns protection on, cancels pending float and hit-state timers,
            // returns to IDLE when allowed, and schedules protection to expire after
            // FloatProtectTime and the count to reset after FloatClearTime.
            if (this.IsFloatAttenuation())
            {
                floatTime++;
                isFloating = false;
                isFloatProtect = true;
                this.InterruptFloatProtect();
                this.InterruptSpeState();
                if (this.isDead == false && (!this.heroAttribtueManager.IsOutOfController))
                {
                    this.heroInterface.SwitchState(HeroState.IDLE);
                }
                this.speState = SpeState.NORMAL;
                float floatProtect = CysaVel.ConfigManager.Instance.DictConfigValueToFloat(DictCommonConfigEnum.FloatProtectTime);
                // This timer's handle isn't stored, so InterruptFloatProtect and Clear cannot
                // cancel it and protection expires on its own schedule.
                manager.timeEventManager.CreateEvent(ClearFloatProtect, floatProtect);
                float floatClear = CysaVel.ConfigManager.Instance.DictConfigValueToFloat(DictCommonConfigEnum.FloatClearTime);
                floatTimeEnentHandler = manager.timeEventManager.CreateEvent(ClearFloatData, floatClear);
            }
        }
        public void ChangeToFlyOverOutOfController()
        {
            // Same as the float end, but recovery uses the 'fly_2' plus 'up' animation lengths.
            if (this.speOverTimeEventHandler != null)
            {
                this.manager.timeEventManager.Delete(speOverTimeEventHandler);
            }
            this.speState = SpeState.NORMAL;
            this.ChangeToFloatProtect();
            float ftdTime = 0.0f;
            float upTime = 0.0f;
            var ftd = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(this.modelData.resoureName, "fly_2");
            var up = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(this.modelData.resoureName, "up");
            ftdTime = ftd.animLength;
            upTime = up.animLength;
            speOverTimeEventHandler = manager.timeEventManager.CreateEvent(ClearSpeState, upTime + ftdTime);
            this.heroInterface.SwitchState(HeroState.OUTOFCONTROLLER);
        }
        public void ChangeToBigFloatOverOutOfController()
        {
            // Unlike the other float ends, it skips ChangeToFloatProtect entirely, so a big float
            // never adds to the juggle count.
            if (this.speOverTimeEventHandler != null)
            {
                this.manager.timeEventManager.Delete(speOverTimeEventHandler);
            }
            this.speState = SpeState.NORMAL;
            float ftdTime = 0.0f;
            float upTime = 0.0f;
            var ftd = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(this.modelData.resoureName, "ftd_1_3");
            var up = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(this.modelData.resoureName, "up");
            ftdTime = ftd.animLength;
            upTime = up.animLength;
            speOverTimeEventHandler = manager.timeEventManager.CreateEvent(ClearSpeState, upTime + ftdTime);
            this.heroInterface.SwitchState(HeroState.OUTOFCONTROLLER);
        }
        public void ChangeToHitDownOverOutOfController()
        {
            // Same as the float end for a hit-down, using 'ftd_1_3' plus 'up'.
            if (this.speOverTimeEventHandler != null)
            {
                this.manager.timeEventManager.Delete(speOverTimeEventHandler);
            }
            this.speState = SpeState.NORMAL;
            this.ChangeToFloatProtect();
            float ftdTime = 0.0f;
            float upTime = 0.0f;
            var ftd = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(this.modelData.resoureName, "ftd_1_3");
            var up = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(this.modelData.resoureName, "up");
            ftdTime = ftd.animLength;
            upTime = up.animLength;
            speOverTimeEventHandler = manager.timeEventManager.CreateEvent(ClearSpeState, upTime + ftdTime);
            this.heroInterface.SwitchState(HeroState.OUTOFCONTROLLER);
        }

        public void ChangeToBeforeDownOverOutOfController()
        {
            // Recovery uses 'down_2' plus 'up_2'.
            if (this.speOverTimeEventHandler != null)
                this.manager.timeEventManager.Delete(speOverTimeEventHandler);
            this.speState = SpeState.NORMAL;
            this.ChangeToFloatProtect();
            float downTime = 0.0f;
            float upTime = 0.0f;

            var down = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(this.modelData.resoureName, "down_2");
            var up = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(this.modelData.resoureName, "up_2");
            downTime = down.animLength;
            upTime = up.animLength;
            speOverTimeEventHandler = manager.timeEventManager.CreateEvent(ClearSpeState, upTime + downTime);
            this.heroInterface.SwitchState(HeroState.OUTOFCONTROLLER);
        }
        public void ChangeToAfterDownOverOutOfController()
        {
            // Recovery uses 'down' plus 'up'.
            if (this.speOverTimeEventHandler != null)
                this.manager.timeEventManager.Delete(speOverTimeEventHandler);
            this.speState = SpeState.NORMAL;
            this.ChangeToFloatProtect();
            float downTime = 0.0f;
            float upTime = 0.0f;
            var down = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(this.modelData.resoureName, "down");
            var up = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(this.modelData.resoureName, "up");
            downTime = down.animLength;
            upTime = up.animLength;
            speOverTimeEventHandler = manager.timeEventManager.CreateEvent(ClearSpeState, upTime + downTime);
            this.heroInterface.SwitchState(HeroState.OUTOFCONTROLLER);
        }
        /// <summary>
        /// True only for bosses in Fuben and for player heroes in Arena and BreakThrough. All other
        /// heroes never gain float protection or a juggle count.
        /// </summary>
        public bool IsFloatAttenuation()
        {
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.Fuben)
            {
                if (this.copyenemyType == CopyEnemySubType.CopyBoss)
                {
                    return true;
                }
            }
            else if (SceneManager.Instance.battleType == DictBattleTypeEnum.Arena)
            {
                if (this.objType == ObjType.PLAYER)
                {
                    return true;
                }
            }
            else if (SceneManager.Instance.battleType == DictBattleTypeEnum.BreakThrough)
            {
                if (this.objType == ObjType.PLAYER)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Exports only when the direction differs from the last one sent. A new state with the
        /// same direction is not sent.
        /// </summary>
        public void ExportMoveData(UnityEngine.Vector3 dir, CysaVel.SceneEvent_Battle_LogicToScene_Move.State state)
        {
            if (this.exportDir != dir)
            {
                this.exportDir = dir;
                this.manager.exportDataUtil.ExportMoveData(this, dir, state);
            }
        }
        public void ExportDetectData(float radius_length, float angle_width, bool detect, ReleaseRangeType rangeType)
        {
            this.manager.exportDataUtil.ExportDetectData(this, radius_length, angle_width, detect, rangeType);
        }
        #endregion
        #region 移动方式
        /// <summary>
        /// Turns toward the input by at most RotationRadiuSpeed×deltaTime and moves by the
        /// projection of the new facing onto the input, so turning slows movement. From a +X facing
        /// with +Z input and deltaTime 0.05, the hero turns 0.6 rad and moves about cos(56°) ≈ 0.56
        /// of speed×deltaTime along +Z.
        /// </summary>
        public void ManualMove(UnityEngine.Vector3 movingDirection, float deltaTime)
        {
            var dir = movingDirection.normalized;
            // y is removed after normalising, so a purely vertical input becomes zero and is
            // ignored.
            dir.y = 0;
            if (dir == Vector3.zero)
            {
                return;
            }
            // Starts from the stored _forward, not the Forward property, so a ready view object's
            // facing is not the starting point.
            var old = this._forward;
            var newForward = Vector3.RotateTowards(old, dir, RotationRadiuSpeed * deltaTime, 0);
            Forward = newForward;
            var distance = (this.heroAttribtueManager.moveSpeed.value) * deltaTime;
            var next = Vector3.Project(newForward, dir) * (float)distance;
            this.MoveToPositionWithCorrect(this.LocalPosition + next);
        }

        /// <summary>
        /// 仅旋转不移动
        /// </summary>
        /// <param name="movingDirection"></param>
        public void ManualRotation(UnityEngine.Vector3 movingDirection)
        {
            // Same turn step as ManualMove using manager.deltaTime, with no movement.
            var dir = movingDirection.normalized;
            dir.y = 0;
            if (dir == Vector3.zero)
            {
                return;
            }
            var old = this._forward;
            var newForward = Vector3.RotateTowards(old, dir, RotationRadiuSpeed * this.manager.deltaTime, 0);
            Forward = newForward;
        }
        /// <summary>
        /// Runs CollideDetection with this hero's ignore mask, including the nav-mesh raycast, then
        /// picks the outcome by collidedLayer. Each branch tests for equality, so when several
        /// layers are hit at once no branch matches and the hero stays put.
        /// </summary>
        protected void MoveToPositionWithCorrect(UnityEngine.Vector3 nextPosition)
        {
            this.CollideDetection(this.ignoreCollideDetectLayer, nextPosition, false);
            //默认
            //目标位置
            if (this.collideData.collidedLayer == 0)
            {
                // Mounted heroes also test a point 1.2 units ahead of the valid position. If it is
                // on the nav mesh they move there; otherwise CollidePosition adjusts the requested
                // position against that head point, and if that fails they take the valid
                // position.
                if (this.heroRideManager.IsRide)
                {
                    //前移一个身长是否撞墙
                    var headPosition = this.collideData.validPos + this.Forward * 1.2f;
                    Vector3 oldHeadPosition = headPosition;
                    Vector3 nextHeadPosition = nextPosition;
                    //不撞墙
                    if (this.ConditionScenePosByNavMesh(headPosition, out headPosition))
                    {
                        this.LocalPosition = this.collideData.validPos;
                    }
                    else if (CommonUtil.CollidePosition(this.LocalPosition, ref nextHeadPosition, oldHeadPosition))
                    {
                        LocalPosition = nextHeadPosition;
                    }
                    else
                    {
                        LocalPosition = this.collideData.validPos;
                    }
                }
                else
                {
                    LocalPosition = this.collideData.validPos;
                }
            }
            else if (this.collideData.collidedLayer == (int)CollideMask.WALL)
            {
                //延墙面滑动

                var vertPosition = nextPosition;
                // CollidePosition adjusts vertPosition in place. On failure the nav-mesh valid
                // position is used.
                if (CommonUtil.CollidePosition(this.LocalPosition, ref vertPosition, vertPosition))
                {
                    LocalPosition = vertPosition;
                }
                else
                {
                    LocalPosition = this.collideData.validPos;
                }
            }
            else if (this.collideData.collidedLayer == (int)CollideMask.OBSTACLE)
            {
                //避让
                UnityEngine.Vector3 temVec = nextPosition;
                // The position changes only when the manager finds an avoidance point; otherwise
                // the hero stays where it is.
                if (manager.CollideObstacle(this, this.collideData.collideObstacles, ref temVec))
                {
                    this.LocalPosition = temVec;
                }
            }
            else if (this.collideData.collidedLayer == (int)CollideMask.ENEMY)
            {
                //避让
                UnityEngine.Vector3 temVec = nextPosition;
                // Enemy blockers recorded by ConditionHeros are passed in so the manager can work
                // out the avoidance point.
                if (manager.CollideBattleHeros(this, this.collideData.collideEnemyBcList, ref temVec))
                {
                    this.LocalPosition = temVec;
                }
            }
            else if (this.collideData.collidedLayer == (int)CollideMask.TEAM)
            {
                //避让
                UnityEngine.Vector3 temVec = nextPosition;
                // Same as the enemy case, using the friend blockers.
                if (manager.CollideBattleHeros(this, this.collideData.collideFriendBcList, ref temVec))
                {
                    this.LocalPosition = temVec;
                }
            }
        }
        #endregion
        #region
        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="targetPosition"></param>
        /// <param name="moveSpeed"></param>
        /// <param name="deltaTime"></param>
        /// <returns></returns>
        public bool PathToPosition(UnityEngine.Vector3 targetPosition, double moveSpeed, double deltaTime, bool preCheckTarget = false, float interval = 0f)
        {
            // Arrival is tested on squared horizontal distance against (zeroDis + interval)²: with
            // interval 0.5 the hero counts as arrived within 0.51. Otherwise pathTool moves it by
            // a flat step of moveSpeed×deltaTime toward the target and reports arrival.
            float distance = CommonUtil.SqrtDistanceNoY(targetPosition, LocalPosition);
            if (distance <= (EngineHero.zeroDis + interval) * (EngineHero.zeroDis + interval))
            {
                return true;
            }
            var moveRequestDir = targetPosition - LocalPosition;
            moveRequestDir.y = 0;
            bool isArrive = this.pathTool.MoveToTarget(targetPosition, (float)(moveSpeed * deltaTime) * moveRequestDir.normalized, preCheckTarget);
            return isArrive;
        }
        /// <summary>
        /// 朝向目标位置方向运动
        /// </summary>
        /// <param name="targetPosition"></param>
        /// <returns></returns>
        public bool MoveRotationToPosition(UnityEngine.Vector3 targetPosition)
        {

            // One tick of turn-and-walk at the hero's own move speed. The step is the facing's
            // projection onto the target direction, capped at the remaining distance, and is
            // applied only if PositionOnMoveCollideValidate accepts it. It returns false even on
            // the tick that reaches the target; true comes on a later call once within zeroDis.
            float distance = CommonUtil.DistanceNoY(targetPosition, LocalPosition);
            if (distance * distance <= EngineHero.zeroDisSqrt)
            {
                return true;
            }
            var dir = targetPosition - LocalPosition;
            dir.y = 0;
            forwardLength = (float)Math.Sqrt(dir.x * dir.x + dir.z * dir.z);
            dir /= forwardLength;
            double actrualMoveDistance = (this.heroAttribtueManager.moveSpeed.value) * this.manager.deltaTime;//目标点朝自己的移动距离
            var old = this._forward;
            var newForward = Vector3.RotateTowards(old, dir, RotationRadiuSpeed * this.manager.deltaTime, 0);
            Forward = newForward;
            var projectVec = Vector3.Project(newForward, dir) * (float)actrualMoveDistance;
            if (projectVec.magnitude >= distance)
            {
                targetPosition = this.LocalPosition + dir * distance;
            }
            else
            {
                targetPosition = LocalPosition + projectVec;
            }
            if (CommonUtil.PositionOnMoveCollideValidate(targetPosition, out targetPosition))
            {
                this.LocalPosition = targetPosition;
            }

            return false;
        }

        /// <summary>
        /// 非寻路避让 移动到
        /// </summary>
        /// <param name="targetPosition"></param>
        /// <param name="moveSpeed"></param>
        /// <param name="moveCollide"></param>
        /// <returns></returns>
        public bool SimpleMoveToPosition(UnityEngine.Vector3 targetPosition, double moveSpeed, out bool moveCollide)
        {
            // Straight-line step without turning, capped at the remaining distance. moveCollide
            // reports a rejected step, in which case the position is unchanged.
            moveCollide = false;
            float distance = CommonUtil.DistanceNoY(targetPosition, this.LocalPosition);
            if (distance <= EngineHero.zeroDis)
            {
                return true;
            }
            var dir = targetPosition - this.LocalPosition;
            dir.y = 0;
            forwardLength = (float)Math.Sqrt(dir.x * dir.x + dir.z * dir.z);
            dir /= forwardLength;
            float movingDistance = (float)(moveSpeed * this.manager.deltaTime);//目标点朝自己的移动距离

            if (distance < movingDistance)
            {
                targetPosition = this.LocalPosition + dir * distance;
            }
            else
            {
                targetPosition = LocalPosition + dir * movingDistance;
            }
            if (CommonUtil.PositionOnMoveCollideValidate(targetPosition, out targetPosition))
            {
                this.LocalPosition = targetPosition;
            }
            else
            {
                moveCollide = true;
            }

            return false;
        }
        /// <summary>
        /// 即刻朝向
        /// </summary>
        /// <param name="targetPos"></param>
        public void RotationAt(Vector3 targetPos)
        {
            // Turns at most RotationRadiuSpeed×deltaTime per call, so a large turn spans several
            // ticks.
            var dir = targetPos - this.LocalPosition;
            dir.y = 0;
            dir = dir.normalized;
            var old = this._forward;
            var newForward = Vector3.RotateTowards(old, dir, EngineHero.RotationRadiuSpeed * this.manager.deltaTime, 0);
            Forward = newForward;
        }
        /// <summary>
        /// 网游寻路
        /// </summary>
        /// <param name="targetPosition"></param>
        /// <param name="moveSpeed"></param>
        /// <returns></returns>
        public bool MMOMoveRotationToPosition(UnityEngine.Vector3 targetPosition, double moveSpeed)
        {
            // MMO variant with a speed supplied by the caller. The step is snapped with
            // PositionValidate, and the snapped point is applied whatever that call returns.
            float distance = CommonUtil.DistanceNoY(targetPosition, LocalPosition);
            if (distance * distance <= EngineHero.zeroDisSqrt)
            {
                return true;
            }
            var dir = targetPosition - LocalPosition;
            dir.y = 0;
            forwardLength = (float)Math.Sqrt(dir.x * dir.x + dir.z * dir.z);
            dir /= forwardLength;
            double actrualMoveDistance = moveSpeed * this.manager.deltaTime;//目标点朝自己的移动距离
            var old = this._forward;
            var newForward = Vector3.RotateTowards(old, dir, RotationRadiuSpeed * this.manager.deltaTime, 0);
            Forward = newForward;
            var projectVec = Vector3.Project(newForward, dir) * (float)actrualMoveDistance;
            if (projectVec.magnitude >= distance)
            {
                targetPosition = this.LocalPosition + dir * distance;
            }
            else
            {
                targetPosition = LocalPosition + projectVec;
            }
            CommonUtil.PositionValidate(targetPosition, out targetPosition);
            LocalPosition = targetPosition;

            //不到位置持续等待
            return false;
        }

        public bool MMOSimpleMoveToTargetDir(UnityEngine.Vector3 targetDir, double moveSpeed)
        {
            // Moves along a direction rather than to a point and never reports arrival, so the
            // caller decides when to stop.
            var dir = targetDir;
            dir.y = 0;
            forwardLength = (float)Math.Sqrt(dir.x * dir.x + dir.z * dir.z);
            dir /= forwardLength;
            double actrualMoveDistance = moveSpeed * this.manager.deltaTime;//目标点朝自己的移动距离
            var old = this._forward;
            var newForward = Vector3.RotateTowards(old, dir, RotationRadiuSpeed * this.manager.deltaTime, 0);
            Forward = newForward;
            var projectVec = Vector3.Project(newForward, dir) * (float)actrualMoveDistance;
            var target = projectVec + LocalPosition;
            CommonUtil.PositionValidate(target, out target);
            this.LocalPosition = target;
            return false;
        }
        /// <summary>
        /// 非寻路避让 移动到
        /// </summary>
        /// <param name="targetPosition"></param>
        /// <param name="moveSpeed"></param>
        /// <returns></returns>
        public bool MMOSimpleMoveToPosition(UnityEngine.Vector3 targetPosition, double moveSpeed)
        {
            // MMO straight-line step. The snapped point is always applied, and the method returns
            // false until a later call finds the target within zeroDis.
            float distance = CommonUtil.DistanceNoY(targetPosition, this.LocalPosition);
            if (distance <= EngineHero.zeroDis)
            {
                return true;
            }
            var dir = targetPosition - this.LocalPosition;
            dir.y = 0;
            forwardLength = (float)Math.Sqrt(dir.x * dir.x + dir.z * dir.z);
            dir /= forwardLength;
            float movingDistance = (float)(moveSpeed * this.manager.deltaTime);//目标点朝自己的移动距离

            if (distance < movingDistance)
            {
                targetPosition = this.LocalPosition + dir * distance;
            }
            else
            {
                targetPosition = LocalPosition + dir * movingDistance;
            }
            CommonUtil.PositionValidate(targetPosition, out targetPosition);
            this.LocalPosition = targetPosition;

            return false;
        }
        #endregion

        #region collide
        /// <summary>
        /// 移动：碰撞检测
        /// </summary>
        /// <returns>【false，碰撞不发生】，【true，碰撞发生】</returns>
        public bool CollideDetection(int igonereDetectionType, UnityEngine.Vector3 position, bool usePhysicsDetect)
        {
            // Overload for callers that only need collideData and the hit flag, not the contact
            // point.
            UnityEngine.Vector3 temp;
            return this.CollideDetection(igonereDetectionType, position, usePhysicsDetect, out temp);
        }
        /// <summary>
        /// 碰撞检测：敌人、队友、寻路地图与障碍物
        /// </summary>
        /// <param name="igonereDetectionType"></param>
        /// <param name="position"></param>
        /// <param name="usePhysicsDetect"></param>
        /// <param name="collidePos"></param>
        /// <returns></returns>
        public bool CollideDetection(int igonereDetectionType, UnityEngine.Vector3 position, bool usePhysicsDetect, out UnityEngine.Vector3 collidePos)
        {
            //reset status
            this.collideData.Reset();
            // collidePos starts as the requested position and is pulled back to the nearest hero
            // contact point if there is one. Walls and obstacles only set bits and validPos.
            collidePos = position;
            //enemy detection
            bool _enemyCollision = System.Convert.ToBoolean(igonereDetectionType & 1);
            if (_enemyCollision == false)
            {
                List<EngineHero> temps = new List<EngineHero>();
                var enemyTempList = this.manager.GetValidHerosByTargetType(this, TargetType.ENERMY);
                if (enemyTempList != null)
                {

                    for (int i = 0; i < enemyTempList.Count; i++)
                    {
                        if (enemyTempList[i].IsInValid || enemyTempList[i] == this)
                        {
                            continue;
                        }
                        if ((enemyTempList[i].collideDetectLayer & 1) != 0)
                            temps.Add(enemyTempList[i]);
                    }

                }

                if (temps.Count > 0)
                {
                    UnityEngine.Vector3 vec = this.ConditionHeros(this.LocalPosition, position, temps, ref this.collideData.collideEnemyBcList);
                    if (vec != UnityEngine.Vector3.zero)
                    {
                        this.collideData.collidedLayer |= 1;
                        collidePos = vec;
                    }
                }
            }
            //friend detection
            bool _friendCollision = System.Convert.ToBoolean(igonereDetectionType >> 2 & 1);
            // Bit value 4 skips friends. Friends take part only if their collideDetectLayer has
            // bit value 4.
            if (_friendCollision == false)
            {
                List<EngineHero> friendTemps = new List<EngineHero>();
                var friendTempList = this.manager.GetValidHerosByTargetType(this, TargetType.FRIEND_NOT_SELF);
                if (friendTempList != null)
                {
                    for (int i = 0; i < friendTempList.Count; i++)
                    {
                        if (friendTempList[i].IsInValid || friendTempList[i] == this)
                        {
                            continue;
                        }
                        if ((friendTempList[i].collideDetectLayer & 4) != 0)
                            friendTemps.Add(friendTempList[i]);
                    }
                }

                if (friendTemps.Count > 0)
                {
                    UnityEngine.Vector3 vec = this.ConditionHeros(this.LocalPosition, position, friendTemps, ref this.collideData.collideFriendBcList);
                    if (vec != UnityEngine.Vector3.zero)
                    {
                        this.collideData.collidedLayer |= 4;
                        // Keeps whichever contact point is closer. If no enemy was hit, collidePos
                        // is still the full target, so any friend contact replaces it.
                        UnityEngine.Vector3 forward2TeamHero = collidePos - this.LocalPosition;
                        //交给距离最近判定
                        if (forward2TeamHero.magnitude > (vec - this.LocalPosition).magnitude)
                        {
                            collidePos = vec;
                        }

                    }
                }
            }
            //wall detection
            if (usePhysicsDetect)
            {
                // With usePhysicsDetect true, only the nav-mesh position test runs. With false, a
                // raycast from the current position also runs, catching walls between the two
                // points. Either way validPos receives the snapped target.
                if (!ConditionScenePosByNavMesh(position, out this.collideData.validPos))
                {
                    this.collideData.collidedLayer |= (int)CollideMask.WALL;
                }
            }
            else if (!ConditionScenePosByNavMesh(position, out this.collideData.validPos))
            {
                this.collideData.collidedLayer |= (int)CollideMask.WALL;
            }
            else if (CommonUtil.NavMeshRaycast(this.LocalPosition, position))
            {
                this.collideData.collidedLayer |= (int)CollideMask.WALL;
            }

            //obstacle detection
            if (0 == (igonereDetectionType >> 1 & 1))
            {
                // Bit value 2 of the ignore mask skips obstacles. ConditionObstructions returns
                // false when the move is blocked.
                var temped = this.ConditionObstructions(this.LocalPosition, position, ref this.collideData.collideObstacles);
                if (!temped)
                {
                    this.collideData.collidedLayer |= (int)CollideMask.OBSTACLE;
                }
            }

            // True when any layer bit was set.
            return !(this.collideData.collidedLayer == 0);
        }
        /// <summary>
        /// 移动：前方是否遇到碰撞体
        /// </summary>
        /// <param name="currentPos">当前位置</param>
        /// <param name="nextPos">目标位置</param>
        /// <param name="bcList">碰撞体</param>
        /// <param name="collideBcList">发生碰撞的碰撞体</param>
        /// <returns>未碰撞时返回零向量，否则返回碰撞位置</returns>
        public UnityEngine.Vector3 ConditionHeros(UnityEngine.Vector3 currentPos, UnityEngine.Vector3 nextPos, List<EngineHero> bcList, ref List<EngineHero> collideBcList)
        {
            // Ray-versus-circle test along the flat move, where each hero is a circle whose radius
            // is the two radii summed. Heroes behind are ignored, an already overlapping hero
            // returns currentPos at once, and otherwise the closest entry point shorter than the
            // move wins. Vector3.zero means no hit.
            bool _result = true;
            UnityEngine.Vector3 movingDir = nextPos - currentPos;
            movingDir.y = 0;
            UnityEngine.Vector3 movingDirNormalize = movingDir.normalized;
            float remainderDis = movingDir.magnitude;
            float collideDis = float.MaxValue;
            UnityEngine.Vector3 ret = nextPos;
            for (int i = 0; i < bcList.Count; i++)
            {
                float estimateDis = (float)(this.radius + bcList[i].radius);
                #region 更改的算法
                /// 射线算法距离
                UnityEngine.Vector3 tows = bcList[i].LocalPosition - currentPos;
                tows.y = 0;
                // towsDis is how far along the move direction the hero's centre lies; a negative
                // value means it is behind.
                float towsDis = UnityEngine.Vector3.Dot(movingDirNormalize, tows);
                if (towsDis < 0)
                {
                    continue;
                }
                // An overlap at the start blocks the move entirely, and later heroes are not
                // examined.
                if (tows.magnitude <= estimateDis)
                {
                    _result = false;
                    collideBcList.Add(bcList[i]);
                    return currentPos;
                }
                UnityEngine.Vector3 far = towsDis * movingDirNormalize;
                UnityEngine.Vector3 dh = tows - far;
                // dhd is the centre's perpendicular distance from the move line. At or beyond the
                // combined radius the line misses.
                float dhd = dh.magnitude;
                if (dhd >= estimateDis)
                {
                    continue;
                }
                // Entry distance along the ray is towsDis − √(r² − dhd²). Moving 10 along +X from
                // the origin past a hero at (6,0,1) with radii summing to 2 gives 6 − √3 ≈ 4.27,
                // so the hit point is (4.27,0,0). The overlap test above makes towsDis exceed the
                // root, so the magnitude is a forward distance.
                float drdDis = (float)Math.Sqrt(estimateDis * estimateDis - dhd * dhd);
                UnityEngine.Vector3 dhdrd = far - drdDis * movingDirNormalize;
                float distantCondition = dhdrd.magnitude;
                // Only hits closer than the full move count. Every such hero is added to
                // collideBcList, but ret keeps only the nearest one.
                if (distantCondition < remainderDis)
                {
                    _result = false;
                    collideBcList.Add(bcList[i]);
                    if (distantCondition < collideDis)
                    {
                        collideDis = distantCondition;
                        ret = dhdrd + currentPos;
                    }
                }
                #endregion
            }

            if (true == _result)
            {
                ret = UnityEngine.Vector3.zero;
            }
            return ret;
        }
        /// <summary>
        /// 移动：矫正目标位置
        /// </summary>
        /// <param name="nextPos">下一个位置</param>
        /// <param name="validatePosition">矫正后有效位置</param>
        /// <returns>【true，现有位置合法，不需要矫正】，【false，现有位置非法，需要矫正，并监测矫正后位置是否合法】</returns>
        public bool ConditionScenePosByPhysics(UnityEngine.Vector3 nextPos, out UnityEngine.Vector3 validatePosition)
        {
            // True only when the collider validation succeeds and its correction moves the point
            // less than √0.001 ≈ 0.032 horizontally. SqrtDistanceNoY yields a squared distance, as
            // PathToPosition's squared threshold shows.
            bool bol = false;
            bol = CommonUtil.PositionOnMoveCollideValidate(nextPos, out validatePosition);
            return CommonUtil.SqrtDistanceNoY(nextPos, validatePosition) > 0.001f ? false : bol;
        }
        /// <summary>
        /// 移动：矫正目标位置
        /// </summary>
        /// <param name="nextPos">下一个位置</param>
        /// <param name="validatePosition">矫正后有效位置</param>
        /// <returns>【true，现有位置合法，不需要矫正】，【false，现有位置非法，需要矫正，并监测矫正后位置是否合法】</returns>
        public bool ConditionScenePosByNavMesh(UnityEngine.Vector3 nextPos, out UnityEngine.Vector3 validatePosition)
        {
            // Same acceptance rule on the nav mesh: any correction over about 0.032 counts as
            // invalid even when PositionValidate succeeds.
            bool bol = false;
            bol = CommonUtil.PositionValidate(nextPos, out validatePosition);
            return CommonUtil.SqrtDistanceNoY(nextPos, validatePosition) > 0.001f ? false : bol;
        }
        /// <summary>
        /// 移动：前方是否遇到障碍物
        /// </summary>
        /// <returns></returns>
        public bool ConditionObstructions(UnityEngine.Vector3 currentPos, UnityEngine.Vector3 nextPos, ref EngineObstacle collideObstacle)
        {
            // Tests only closed obstacles, stopping at the first one that blocks and storing it.
            // Relative positions are projected on the obstacle's forward and veticle axes.
            // Opposite signs on forward mean the move crosses the obstacle's plane, which blocks
            // if either end is within LengthR2 along veticle. Moving closer on the same side
            // blocks if the new point, given this hero's radius, falls in the obstacle's
            // rectangle.
            bool _result = true;
            for (int i = 0; i < this.manager.roomData.obstacles.Count; i++)
            {
                if (manager.roomData.obstacles[i].currentState == ObstacleState.Open)
                {
                    continue;
                }
                UnityEngine.Vector3 currentObstaclPos = UnityEngine.Vector3.Project(currentPos - this.manager.roomData.obstacles[i].localPosition, this.manager.roomData.obstacles[i].forward);
                UnityEngine.Vector3 nextObstaclPos = UnityEngine.Vector3.Project(nextPos - this.manager.roomData.obstacles[i].localPosition, this.manager.roomData.obstacles[i].forward);
                //高度矢量
                UnityEngine.Vector3 currentVeticlPos = UnityEngine.Vector3.Project(currentPos - this.manager.roomData.obstacles[i].localPosition, this.manager.roomData.obstacles[i].veticle);
                UnityEngine.Vector3 nextVeticlPos = UnityEngine.Vector3.Project(nextPos - this.manager.roomData.obstacles[i].localPosition, this.manager.roomData.obstacles[i].veticle);
                // Heights are ignored for the sign and distance tests on the forward axis.
                currentObstaclPos.y = 0;
                nextObstaclPos.y = 0;



                #region 穿过性障碍
                if (UnityEngine.Vector3.Dot(currentObstaclPos, nextObstaclPos) < 0)
                {
                    if (currentVeticlPos.magnitude <= this.manager.roomData.obstacles[i].LengthR2 || nextVeticlPos.magnitude <= this.manager.roomData.obstacles[i].LengthR2)
                    {
                        collideObstacle = this.manager.roomData.obstacles[i];
                        _result = false;
                        break;
                    }
                }

                if (UnityEngine.Vector3.Dot(currentObstaclPos, nextObstaclPos) > 0 && currentObstaclPos.sqrMagnitude > nextObstaclPos.sqrMagnitude)
                {
                    bool ret_2 = CommonUtil.PointInRect(nextPos, (float)this.radius, this.manager.roomData.obstacles[i].forward, this.manager.roomData.obstacles[i].localPosition, (float)this.manager.roomData.obstacles[i].obModelData.length, (float)this.manager.roomData.obstacles[i].obModelData.width);
                    if (ret_2)
                    {
                        collideObstacle = this.manager.roomData.obstacles[i];
                        _result = false;
                        break;
                    }
                }

                #endregion
            }
            return _result;
        }
        #endregion

        /// <summary>
        /// 拆分请求权重方法
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public bool IsTargetLeaveMe(EngineHero target)
        {
            // Compares squared distances from this hero to where the target was at the last
            // request and to where it is now. True when the target is now farther away.
            float _disLocalWithPre = CommonUtil.SqrtDistanceNoY(preRequestSourcePos, this.LocalPosition);
            float _disLocalWithTarget = CommonUtil.SqrtDistanceNoY(target.LocalPosition, this.LocalPosition);
            return _disLocalWithPre < _disLocalWithTarget;
        }
        public UnityEngine.Vector3 GetTargetDirPos(EngineHero target)
        {
            // Stamps the request, releases any split slot held on another hero, and returns the
            // point on the line from the target toward this hero at minSkillRange + target radius.
            // A hero at the origin, a target at (10,0,0), range 3 and radius 1 give (6,0,0).
            preRequestSourcePos = target.LocalPosition;
            preGetPosTime = manager.currentTimer;
            if (requestPathPosSplit != null)
                //删除分拆
                requestPathPosSplit.requestTarget.splitPathTool.DeleteRequestPathPosSplit(requestPathPosSplit);
            requestPathPosSplit = null;
            var dir = target.LocalPosition - this.LocalPosition;
            dir.y = 0;
            preRequestTargetPos = target.LocalPosition - (float)(heroSkillManager.minSkillRange + target.radius) * dir.normalized;
            return preRequestTargetPos;
        }
        public bool CouldSearchGetTargetPos(EngineHero target)
        {
            // Limits requests to one per 0.5 of manager.currentTimer. Without a split slot a new
            // search is always allowed; with one, only if the target has moved since the request
            // and the edge-to-edge gap from GetDistance is beyond minSkillRange.
            if (this.preGetPosTime + 0.5f > this.manager.currentTimer)
            {
                return false;
            }
            if (requestPathPosSplit == null)
            {
                return true;
            }
            if (this.preRequestSourcePos == target.LocalPosition)
            {
                return false;
            }
            return CommonUtil.GetDistance(this.LocalPosition, this.radius, target.LocalPosition, target.radius).magnitude > this.heroSkillManager.minSkillRange;
        }
        /// <summary>
        /// 请求分拆位置
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public UnityEngine.Vector3 GetTargetSplitPos(EngineHero target)
        {
            // Like GetTargetDirPos, but it asks the target's splitPathTool for a spread-out
            // direction, starting from the direction from target to this hero, and keeps that
            // reservation. The result is snapped with PositionValidate.
            preRequestSourcePos = target.LocalPosition;
            preGetPosTime = manager.currentTimer;
            if (requestPathPosSplit != null)
                //删除分拆
                requestPathPosSplit.requestTarget.splitPathTool.DeleteRequestPathPosSplit(requestPathPosSplit);
            requestPathPosSplit = null;
            var dir = this.LocalPosition - target.LocalPosition;
            dir.y = 0;
            dir = dir.normalized;
            this.requestPathPosSplit = target.splitPathTool.RequestSparseDirection(target, dir);
            CommonUtil.PositionValidate(target.LocalPosition + requestPathPosSplit.dir * (float)(heroSkillManager.minSkillRange + target.radius), out preRequestTargetPos);
            return preRequestTargetPos;
        }
        private void StartMoveLogic(ExportSkillMoveValue esmv)
        {
            // A live previous displacement gets OnMoveLogicEnd before it is deleted, so the
            // controller sees each move end. The new one is built from the export's direction,
            // duration, value, isPurch and accord fields.
            if (this.heroSkillMoveLogic != null && this.heroSkillMoveLogic.state != EventLifeCircle.DEATH)
            {
                this.heroInterface.OnMoveLogicEnd(this.heroSkillMoveLogic);
            }
            this.manager.heroMoveEventManager.Delete(ref this.heroSkillMoveLogic);
            this.heroSkillMoveLogic = this.manager.heroMoveEventManager.CreateEvent(this, esmv.moveDir, esmv.duration, esmv.value, esmv.isPurch, esmv.accord);
        }
        /// <summary>
        /// Adds one stack each of invincibility, no active movement, disarm and silence.
        /// ClearLowInvicible removes exactly those, and because the counters stack the calls must
        /// pair up.
        /// </summary>
        public void ChangeToLowInvicible()
        {
            this.heroAttribtueManager.AddInflunceTypeVal(BufferInfluenceType.INVINCIBLE, 1);
            this.heroAttribtueManager.AddInflunceTypeVal(BufferInfluenceType.FORBIDEACTIVEMOVEMENT, 1);
            this.heroAttribtueManager.AddInflunceTypeVal(BufferInfluenceType.DISARM, 1);
            this.heroAttribtueManager.AddInflunceTypeVal(BufferInfluenceType.SILENCE, 1);
        }
        public void ClearLowInvicible()
        {
            this.heroAttribtueManager.DescInflunceTypeVal(BufferInfluenceType.INVINCIBLE, 1);
            this.heroAttribtueManager.DescInflunceTypeVal(BufferInfluenceType.FORBIDEACTIVEMOVEMENT, 1);
            this.heroAttribtueManager.DescInflunceTypeVal(BufferInfluenceType.DISARM, 1);
            this.heroAttribtueManager.DescInflunceTypeVal(BufferInfluenceType.SILENCE, 1);
        }
        public void ChangeToMissing()
        {

            // MISSING feeds IsInValid through the attribute manager, so a missing hero drops out
            // of collision and taunt checks.
            this.heroAttribtueManager.AddInflunceTypeVal(BufferInfluenceType.MISSING, 1);
            this.heroInterface.SwitchState(HeroState.OUTOFCONTROLLER);

        }
        public void ClearMissing()
        {
            // Returns to IDLE only if the hero is alive and no other effect keeps it out of
            // control.
            this.heroAttribtueManager.DescInflunceTypeVal(BufferInfluenceType.MISSING, 1);
            if (!this.isDead && (!this.heroAttribtueManager.IsOutOfController))
            {
                this.heroInterface.SwitchState(HeroState.IDLE);
            }

        }

        #region rebron

        /// <summary>
        /// Near-death: clears the hero, sets HP to 0 and the DEAD state without setting isDead,
        /// adds MISSING, and revives after a delay of 3 with rebornHpFacor × maxHp. A factor of 0.5
        /// and a maxHp of 2000 give 1000.
        /// </summary>
        public void ChangeTohanatosis(double rebornHpFacor)
        {
            this.Clear();
            this.heroAttribtueManager.hp = 0;
            this.heroInterface.SwitchState(HeroState.DEAD);
            //无形体
            this.heroAttribtueManager.AddInflunceTypeVal(BufferInfluenceType.MISSING, 1);
            rebornHp = rebornHpFacor * heroAttribtueManager.maxHp.value;
            manager.timeEventManager.CreateEvent(ChangeToReBorn, 3);
        }
        private void ChangeToReBorn()
        {
            // Removes MISSING, restores the stored HP, empties anger, lets the battle type handle
            // the revive and exports it.
            this.heroAttribtueManager.DescInflunceTypeVal(BufferInfluenceType.MISSING, 1);
            this.heroAttribtueManager.hp = this.rebornHp;
            //清空怒气
            this.heroAttribtueManager.anger = 0;
            this.ReBorn();
            this.manager.exportDataUtil.ExportHeroReborn(this);
        }
        #endregion
        #region 禁封术（嘲讽）
        public void ChangeToDisarm(int number)
        {
            //禁封术
            this.heroAttribtueManager.AddInflunceTypeVal(BufferInfluenceType.DISARM, number);
        }
        public void ClearDisarm(int number)
        {
            this.heroAttribtueManager.DescInflunceTypeVal(BufferInfluenceType.DISARM, number);
        }
        #endregion
        #region 迷失之雾
        public void ChangeToLost()
        {
            // Copies the own-camp mask into the enemy mask, so own-camp heroes count as both
            // friend and enemy. ClearLost recomputes enemies from the current camp.
            this.enemyTypes = this.friendTypes;

        }
        public void ClearLost()
        {
            this.enemyTypes = CampTool.Reverse(this.logicCampType);
        }
        #endregion
        #region 仇恨
        public void ChangeToTaunt(EngineHero source)
        {

            // Forces GetConditinTargetEnemy to return source for as long as it stays valid.
            this.sneerTarget = source;
        }
        public void ClearTaunt()
        {
            this.sneerTarget = null;
        }
        #endregion
        #region 恐慌
        public void ChangeToFunk()
        {
            // Counted stack; ClearFunk removes one.
            this.heroAttribtueManager.AddInflunceTypeVal(BufferInfluenceType.FUNK, 1);
        }
        public void ClearFunk()
        {
            this.heroAttribtueManager.DescInflunceTypeVal(BufferInfluenceType.FUNK, 1);
        }
        #endregion
        #region 眩晕
        public void ChangeToStun()
        {
            // Interrupts unconditionally, adds a STUN stack and locks control.
            this.Interrupt(false);
            this.heroAttribtueManager.AddInflunceTypeVal(BufferInfluenceType.STUN, 1);
            this.heroInterface.SwitchState(HeroState.OUTOFCONTROLLER);
        }
        public void ClearStun()
        {
            this.heroAttribtueManager.DescInflunceTypeVal(BufferInfluenceType.STUN, 1);

            // IDLE is restored only when the hero is alive, no other lock remains and no hit state
            // is active.
            if (!this.isDead && (!this.heroAttribtueManager.IsOutOfController) && this.speState == SpeState.NORMAL)
            {
                this.heroInterface.SwitchState(HeroState.IDLE);
            }
        }
        #endregion
        /// <summary>
        /// accord is passed to the skill and to InterruptMoveLogic. True removes only a move logic
        /// that is itself marked currentAccord; false removes any.
        /// </summary>
        public void Interrupt(bool accord)
        {
            if (this.heroSkillManager.currentSkill != null && this.heroSkillManager.currentSkill.skilling)
            {
                this.heroSkillManager.currentSkill.Interrupt(accord);
            }
            this.InterruptMoveLogic(accord);
        }
        private void InterruptMoveLogic(bool accord)
        {
            if (this.heroSkillMoveLogic != null)
            {
                if (accord && this.heroSkillMoveLogic.currentAccord)
                {
                    this.manager.heroMoveEventManager.Delete(ref this.heroSkillMoveLogic);
                }
            }
            if (!accord)
            {
                this.manager.heroMoveEventManager.Delete(ref this.heroSkillMoveLogic);
            }
        }
        /// <summary>
        /// Deletes the end and get-up timers, so a newer hit state isn't ended by an older
        /// schedule.
        /// </summary>
        public void InterruptSpeState()
        {
            if (this.speTimeEventHandler != null)
                this.manager.timeEventManager.Delete(this.speTimeEventHandler);
            if (this.speOverTimeEventHandler != null)
                this.manager.timeEventManager.Delete(this.speOverTimeEventHandler);
        }
        /// <summary>
        /// Cancels the pending protection start and the count reset and nulls both handles. The
        /// protection-expiry timer from ChangeToFloatProtect isn't tracked and keeps running.
        /// </summary>
        public void InterruptFloatProtect()
        {
            if (floatProtectTimeEventHandler != null)
            {
                this.manager.timeEventManager.Delete(this.floatProtectTimeEventHandler);
                floatProtectTimeEventHandler = null;
            }
            if (floatTimeEnentHandler != null)
            {
                this.manager.timeEventManager.Delete(floatTimeEnentHandler);
                floatTimeEnentHandler = null;
            }
        }

        #region 英雄挂载技能确认Event
        /// <summary>
        /// 挂载开始技能施放Event
        /// </summary>
        /// <param name="handlerIndex"></param>
        /// <param name="handler"></param>
        public void AddAllStartSkillEffectHandler(int handlerIndex, SkillEffectHandler handler)
        {
            // Applies to every skill except passives. Pass the same handler index and delegate to
            // the Remove counterpart.
            foreach (var skill in this.heroSkillManager.skills.Values)
            {
                if (skill.modelData.kind == (int)SkillKindEnum.PassiveSkill)
                {
                    continue;
                }
                skill.AddStartSkillEffectHandler(handlerIndex, handler);
            }
        }
        public void RemoveAllStartSkillEffectHandler(int handlerIndex, SkillEffectHandler handler)
        {
            foreach (var skill in this.heroSkillManager.skills.Values)
            {
                if (skill.modelData.kind == (int)SkillKindEnum.PassiveSkill)
                {
                    continue;
                }
                skill.RemoveStartSkillEffectHandler(handlerIndex, handler);
            }
        }
        /// <summary>
        /// 挂载结束技能施放Event
        /// </summary>
        /// <param name="handlerIndex"></param>
        /// <param name="handler"></param>
        public void AddAllEndSkillEffectHandler(int handlerIndex, SkillEffectHandler handler)
        {
            // End-of-skill version of the same loop, also skipping passives.
            foreach (var skill in this.heroSkillManager.skills.Values)
            {
                if (skill.modelData.kind == (int)SkillKindEnum.PassiveSkill)
                {
                    continue;
                }
                skill.AddEndSkillEffectHandler(handlerIndex, handler);
            }
        }
        public void RemoveAllEndSkillEffectHandler(int handlerIndex, SkillEffectHandler handler)
        {
            foreach (var skill in this.heroSkillManager.skills.Values)
            {
                if (skill.modelData.kind == (int)SkillKindEnum.PassiveSkill)
                {
                    continue;
                }
                skill.RemoveEndSkillEffectHandler(handlerIndex, handler);
            }
        }
        /// <summary>
        /// 挂载技能过程
        /// 挂载技能释放Damage Event回调
        /// </summary>
        /// <param name="handlerIndex"></param>
        /// <param name="handler"></param>
        public void AddAllSkillDamageHandler(int handlerIndex, SkillReleaseDamageHandler handler)
        {
            // Attaches a damage callback to every non-passive skill under handlerIndex.
            foreach (var skill in this.heroSkillManager.skills.Values)
            {
                if (skill.modelData.kind == (int)SkillKindEnum.PassiveSkill)
                {
                    continue;
                }
                skill.AddDamageHandler(handlerIndex, handler);
            }
        }
        public void RemoveAllSkillDamageHandler(int handlerIndex, SkillReleaseDamageHandler handler)
        {
            foreach (var skill in this.heroSkillManager.skills.Values)
            {
                if (skill.modelData.kind == (int)SkillKindEnum.PassiveSkill)
                {
                    continue;
                }
                skill.RemoveDamageHandler(handlerIndex, handler);
            }
        }
        /// <summary>
        /// 挂载特效过程
        /// 挂载特效释放Damage Event回调
        /// </summary>
        /// <param name="handlerIndex"></param>
        /// <param name="handler"></param>
        public void AddAllSkillEffectDamageHandler(int handlerIndex, SkillEffectReleaseDamageHandler handler)
        {
            // Attaches an effect-damage callback to every non-passive skill under handlerIndex.
            foreach (var skill in this.heroSkillManager.skills.Values)
            {
                if (skill.modelData.kind == (int)SkillKindEnum.PassiveSkill)
                {
                    continue;
                }
                skill.AddEffectDamageHandler(handlerIndex, handler);
            }
        }
        public void RemoveAllSkillEffectDamageHandler(int handlerIndex, SkillEffectReleaseDamageHandler handler)
        {
            foreach (var skill in this.heroSkillManager.skills.Values)
            {
                if (skill.modelData.kind == (int)SkillKindEnum.PassiveSkill)
                {
                    continue;
                }
                skill.RemoveEffectDamageHandler(handlerIndex, handler);
            }
        }
        /// <summary>
        /// 挂载开始技能施放Event
        /// </summary>
        /// <param name="skillId"></param>
        /// <param name="handlerIndex"></param>
        /// <param name="handler"></param>
        /// <returns></returns>
        public bool AddSkillEffectHandler(int skillId, int handlerIndex, SkillEffectHandler handler)
        {
            // Returns false for unknown skill IDs; otherwise returns what the skill's own add
            // reports.
            if (!this.heroSkillManager.skills.ContainsKey(skillId))
            {
                return false;
            }
            return this.heroSkillManager.skills[skillId].AddStartSkillEffectHandler(handlerIndex, handler);
        }
        public bool RemoveSkillEffectHandler(int skillId, int handlerIndex, SkillEffectHandler handler)
        {
            if (!this.heroSkillManager.skills.ContainsKey(skillId))
            {
                return false;
            }
            return this.heroSkillManager.skills[skillId].RemoveStartSkillEffectHandler(handlerIndex, handler);
        }
        /// <summary>
        /// 挂载技能释放Damage Event回调
        /// </summary>
        /// <param name="skillId"></param>
        /// <param name="handlerIndex"></param>
        /// <param name="handler"></param>
        /// <returns></returns>
        public bool AddSkillDamageHandler(int skillId, int handlerIndex, SkillReleaseDamageHandler handler)
        {
            // Single-skill damage version: unknown IDs return false, passives included.
            if (!this.heroSkillManager.skills.ContainsKey(skillId))
            {
                return false;
            }
            return this.heroSkillManager.skills[skillId].AddDamageHandler(handlerIndex, handler);
        }
        public bool RemoveSkillDamageHandler(int skillId, int handlerIndex, SkillReleaseDamageHandler handler)
        {
            if (!this.heroSkillManager.skills.ContainsKey(skillId))
            {
                return false;
            }
            return this.heroSkillManager.skills[skillId].RemoveDamageHandler(handlerIndex, handler);
        }
        #endregion
        public bool IsHeroUtlSkill()
        {
            // True only while an ultimate is being cast.
            if (this.heroSkillManager.currentSkill == null)
            {
                return false;
            }
            if (!this.heroSkillManager.currentSkill.skilling)
            {
                return false;
            }
            if (this.heroSkillManager.currentSkill.modelData.kind != (int)SkillKindEnum.TerminateSkill)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 是否同队伍玩家的英雄
        /// </summary>
        /// <param name="hero"></param>
        /// <returns></returns>
        internal bool IsMMOTeamHero(EngineHero hero)
        {
            // Only player heroes answer through the player's relation check; all others return
            // false.
            if (objType == ObjType.PLAYER && player.IsMMOTeamPlayer(hero.player))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 是否友方玩家的英雄
        /// </summary>
        /// <param name="hero"></param>
        /// <returns></returns>
        internal bool IsMMOFriendPlayer(EngineHero hero)
        {
            if (objType == ObjType.PLAYER && player.IsMMOFriendPlayer(hero.player))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 是否敌对玩家的英雄
        /// </summary>
        /// <param name="hero"></param>
        /// <returns></returns>
        internal bool IsMMOFOEPlayer(EngineHero hero)
        {
            if (objType == ObjType.PLAYER && player.IsMMOFOEPlayer(hero.player))
            {
                return true;
            }
            return false;
        }

        public bool IsCurrentEnemyHero(EngineHero hero)
        {
            // Starts from the camp mask. For player heroes a team mate is never an enemy and a foe
            // always is, while any other relation falls back to the camp test.
            bool result = ((this.enemyTypes & (1 << (int)hero.logicCampType)) != 0);
            if (objType == ObjType.PLAYER)
            {
                //同队伍不敌对
                if (this.player.IsMMOTeamPlayer(hero.player))
                {
                    return false;
                }
                else
                {
                    bool friend = this.player.IsMMOFriendPlayer(hero.player);
                    bool foe = this.player.IsMMOFOEPlayer(hero.player);
                    if (foe)
                    {
                        return true;
                    }
                }
            }

            return result;
        }

        public bool IsCurrentGoodHero(EngineHero hero)
        {
            // Mirror of IsCurrentEnemyHero: for player heroes a team mate is always good and a foe
            // never is; otherwise the camp mask decides.
            bool result = ((this.friendTypes & (1 << (int)hero.logicCampType)) != 0);
            if (objType == ObjType.PLAYER)
            {
                //同队伍为友方
                if (this.player.IsMMOTeamPlayer(hero.player))
                {
                    return true;
                }
                else
                {
                    bool friend = this.player.IsMMOFriendPlayer(hero.player);
                    bool foe = this.player.IsMMOFOEPlayer(hero.player);
                    if (foe)
                    {
                        return false;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 获取英雄挂点
        /// </summary>
        /// <param name="positionType"></param>
        /// <returns></returns>
        public UnityEngine.Vector3 GetPoint(HeroPositionType positionType)
        {
            // Heights come from the scaled height. BACK variants add 40 to world z and FORWARD
            // variants subtract 40, whatever the hero's facing.
            var targetvec = this.LocalPosition;
            switch (positionType)
            {
                case HeroPositionType.HEAD:
                    targetvec.y += (float)this.height;
                    return targetvec;
                case HeroPositionType.BODY:
                    targetvec.y += (float)this.height / 2.0f;
                    return targetvec;
                case HeroPositionType.FOOT:
                    return targetvec;
                case HeroPositionType.HEAD_BACK:
                    targetvec.y += (float)this.height;
                    targetvec.z += 40.0f;
                    return targetvec;
                case HeroPositionType.BODY_BACK:
                    targetvec.y += (float)this.height / 2.0f;
                    targetvec.z += 40.0f;
                    return targetvec;
                case HeroPositionType.FOOT_BACK:
                    targetvec.z += 40.0f;
                    return targetvec;
                case HeroPositionType.HEAD_FORWARD:
                    targetvec.y += (float)this.height;
                    targetvec.z -= 40.0f;
                    return targetvec;
                case HeroPositionType.BODY_FORWARD:
                    targetvec.y += (float)this.height / 2.0f;
                    targetvec.z -= 40.0f;
                    return targetvec;
                case HeroPositionType.FOOT_FORWARD:
                    targetvec.z -= 40.0f;
                    return targetvec;
                default:
                    return this.LocalPosition;
            }
        }
        /// <summary>
        /// 跟随位置
        /// 0、避让跟随 其余为默认跟随
        /// </summary>
        /// <returns></returns>
        public UnityEngine.Vector3 GetFollowPosition(int position, PositionType positionType, float followDistance)
        {

            // Starts from followDistance along the facing. For positionType 0, position % 3
            // chooses: 0 rotates by 135, 1 stays ahead, 2 rotates by -135. For other types: 0
            // rotates by 45, 1 goes directly behind, 2 rotates by -45. Distance 2 and position 4
            // under a non-zero type give a slot 2 units behind. A negative position leaves a
            // negative remainder and takes the last branch.
            var positionVector = this.Forward * (float)followDistance;
            positionVector.y = 0;
            switch (positionType)
            {
                //npc 避让跟随
                case 0:
                    if (position % 3 == 0)
                        positionVector = CommonUtil.Rotation(positionVector, 135);
                    else if (position % 3 != 1)
                        positionVector = CommonUtil.Rotation(positionVector, -135);
                    break;
                //默认跟随
                default:
                    if (position % 3 == 0)
                        positionVector = CommonUtil.Rotation(positionVector, 45);
                    else if (position % 3 == 1)
                        positionVector = -positionVector;
                    else
                        positionVector = CommonUtil.Rotation(positionVector, -45);
                    break;
            }
            positionVector += this.LocalPosition;
            return positionVector;
        }
        /// <summary>
        /// 修改随机种子
        /// </summary>
        /// <param name="seedTime"></param>
        private void CorrectRandomSeed(long seedTime)
        {
            // Replaces only the main seed; the one set through SetSeedOther in InitData is left
            // alone.
            this.randomSeed = seedTime;
            this.randomUtil.SetSeed(this.randomSeed);
        }
        public bool NeedPreloadRes()
        {
            // Only PVE copy enemies with friend_type 2 skip preloading; every other hero preloads.
            if (SceneManager.Instance.sceneType == SceneType.PVE)
            {
                if (this.copyEnemyData != null && this.copyEnemyData.friend_type == 2)
                {
                    return false;
                }
                return true;
            }
            return true;
        }

        public void OnDrawGizmos()
        {
            // Draws the path tool for living heroes, a green sphere raised by height×scaleFactor,
            // the current cast, the condition target and the split-path state.
            if (pathTool != null && !isDead)
            {
                this.pathTool.OnDrawGizmos();
            }
            UnityEngine.Gizmos.color = new Color(0, 1f, 0f, 1.0f);
            UnityEngine.Vector3 temLo = this.LocalPosition;
            UnityEngine.Gizmos.DrawWireSphere(new UnityEngine.Vector3(temLo.x, this.LocalPosition.y + (float)(height * scaleFactor), this.LocalPosition.z), (float)(radius * scaleFactor));

            if (this.heroSkillManager.currentSkill != null && this.heroSkillManager.currentSkill.currentCast != null && this.heroSkillManager.currentSkill.skilling)
            {
                this.heroSkillManager.currentSkill.currentCast.OnDrawGizmos();
            }
            if (this.ConditionTarget != null)
            {
                UnityEngine.Gizmos.color = new Color(0.5f, 0.5f, 0f, 1.0f);
                UnityEngine.Vector3 temvec = this.ConditionTarget.LocalPosition;
                UnityEngine.Gizmos.DrawWireSphere(new UnityEngine.Vector3(temvec.x, this.ConditionTarget.LocalPosition.y, this.ConditionTarget.LocalPosition.z), (float)(radius * scaleFactor));
            }

            this.splitPathTool.OnDrawGizmos();
        }
        public void AddSummon(EngineSummon summon, ref EngineExportOnceData onceData)
        {
            // Records the summon and adds its player's main hero to onceData.summonHeros.
            this.summonChildrens.Add(summon);
            onceData.summonHeros.Add(summon.summonPlayer.mainHero);
        }
        public void DeleteSummon(EngineSummon summon, ref EngineExportOnceData onceData)
        {
            // Adds the summon's main hero to onceData.unSummonHeros and drops it from
            // summonChildrens.
            onceData.unSummonHeros.Add(summon.summonPlayer.mainHero);
            this.summonChildrens.Remove(summon);
        }
        public void HeroLevelUp(int curLv)
        {
            // Recomputes the cached minimum damage at once, so MinDamage never returns a value for
            // an old level.
            level = curLv;
            // Same cubic as MinDamage, with the same +2. At level 10: 1.2 - 3 + 10 + 2 = 10.2.
            this.minDamage = this.level * this.level * this.level * 0.0012 - this.level * this.level * 0.03 + this.level + 2;
        }
        public void HeroAttributeChanged(CysaVel.Hero hero)
        {
            // Rebuilds core stats from a Hero: level, max HP keeping the HP ratio, attacks and
            // defences with base, percent, ride and extra parts, and move speed from the
            // sceneSpeed column in MMO, CountryBattle and RexueBattle battles or the model speed
            // elsewhere. Every other attribute then goes through SetHeroAtr.
            this.level = hero.Level;

            MainAttribute tem;
            tem = (MainAttribute)hero.GetSumAttribute(AttributeEnum.Hp);
            //血量按比例保留
            double hpRatio = this.heroAttribtueManager.hp / this.heroAttribtueManager.maxHp.value;
            this.heroAttribtueManager.maxHp.ResetBaseVal(tem.Detail.BaseValue, tem.Detail.PercentValue, tem.Detail.RideExtraValue, tem.Detail.ExtraValue);
            this.heroAttribtueManager.hp = hpRatio * this.heroAttribtueManager.maxHp.value;

            tem = (MainAttribute)hero.GetSumAttribute(AttributeEnum.PhysicsAttack);
            this.heroAttribtueManager.attackPhysics.ResetBaseVal(tem.Detail.BaseValue, tem.Detail.PercentValue, tem.Detail.RideExtraValue, tem.Detail.ExtraValue);

            tem = (MainAttribute)hero.GetSumAttribute(AttributeEnum.MagicAttack);
            this.heroAttribtueManager.attackMagic.ResetBaseVal(tem.Detail.BaseValue, tem.Detail.PercentValue, tem.Detail.RideExtraValue, tem.Detail.ExtraValue);

            tem = (MainAttribute)hero.GetSumAttribute(AttributeEnum.PhysicsDefence);
            this.heroAttribtueManager.defensePhysics.ResetBaseVal(tem.Detail.BaseValue, tem.Detail.PercentValue, tem.Detail.RideExtraValue, tem.Detail.ExtraValue);

            tem = (MainAttribute)hero.GetSumAttribute(AttributeEnum.MagicDefence);
            this.heroAttribtueManager.defenseMagic.ResetBaseVal(tem.Detail.BaseValue, tem.Detail.PercentValue, tem.Detail.RideExtraValue, tem.Detail.ExtraValue);
            switch (SceneManager.Instance.battleType)
            {
                case DictBattleTypeEnum.MMO:
                case DictBattleTypeEnum.CountryBattle:
                case DictBattleTypeEnum.RexueBattle:
                    // The scene speed comes from the row for hero.Id, while the default branch
                    // uses modelData, which is keyed by heroId.
                    var dictData = DictDataManager.Instance.dictHero.GetModel(hero.Id);
                    this.heroAttribtueManager.moveSpeed.ResetBaseVal(dictData.sceneSpeed);
                    break;
                default:
                    this.heroAttribtueManager.moveSpeed.ResetBaseVal(this.modelData.speed);
                    break;
            }

            SetHeroAtr(hero);


        }

        private void SetHeroAtr(Hero hero)
        {
            // Resets every attribute the manager exposes to its summed value, skipping Unkown,
            // Speed and Hp, which the caller sets. Attacks and defences are not skipped, so any of
            // them that the manager returns are reset again from the summed value alone, after the
            // detailed reset.
            for (int i = 0; i < (int)AttributeEnum.Count; i++)
            {
                switch ((AttributeEnum)i)
                {
                    case AttributeEnum.Unkown:
                        continue;
                    case AttributeEnum.Speed:
                        continue;
                    case AttributeEnum.Hp:
                        continue;
                    default:
                        break;
                }
                if (this.heroAttribtueManager.GetProByAttributeEnum((AttributeEnum)i) != null)
                {
                    this.heroAttribtueManager.GetProByAttributeEnum((AttributeEnum)i).ResetBaseVal(hero.GetSumAttribute((AttributeEnum)i).Value);
                }
            }
        }

        public void HeroSkillPosChanged(Dictionary<int, int> skillDatas)
        {
            // Skill slot layout changes go straight to the skill manager.
            this.heroSkillManager.RefreshSkillPos(skillDatas);
        }
        public void HeroSkillChange(Dictionary<int, int> skills)
        {
            this.heroSkillManager.RefreshSkillData(skills);
        }
        public void PlayerRideChange(bool isRide)
        {
            this.heroRideManager.IsRide = isRide;
        }
        /// <summary>
        /// Allowing riding also mounts the hero and forbidding it dismounts, because both flags
        /// take isCan.
        /// </summary>
        public void PlayerCanUseRide(bool isCan)
        {
            this.heroRideManager.IsCanRide = isCan;
            this.heroRideManager.IsRide = isCan;
        }
        public void PlayerShowCustom(bool isShowCustom)
        {
        }

        #region damage


        /// <summary>
        /// 盾牌耐久变化
        /// </summary>
        /// <param name="onceData"></param>
        /// <param name="val"></param>
        private void DoShieldWeaponDamage(ref EngineExportOnceData onceData, double val)
        {
            // val is added, so damage arrives as a negative value. Durability 30 with val -50
            // drops to -20 and breaks the shield, giving a break reaction lasting the 'break'
            // animation; otherwise the guard reaction lasts the 'guard' animation.
            this.heroAttribtueManager.shieldWeaponPerdure += val;
            if (this.heroAttribtueManager.shieldWeaponPerdure <= 0)
            {
                this.heroAttribtueManager.shieldWeaponHold = false;
                this.heroAttribtueManager.shieldBreak = true;
                onceData.shieldWeaponBreakHeros.Add(this.guid);
                var model = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(this.modelData.resoureName, "break");
                double breakTime = model.animLength;
                this.ChangeToBreak(breakTime);
            }
            else
            {
                onceData.shieldGuardHeros.Add(this.guid);
                var model = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(this.modelData.resoureName, "guard");
                double guardTime = model.animLength;
                this.ChangeToGuard(guardTime);
            }
        }
        #region hp change
        private void DoBeHpTreated(ref ExportValue ev, ref EngineExportOnceData onceData)
        {
            // Adds the heal to HP and to both the receiver's and the source's healing totals.
            this.DoHpChange(ev.value);
            this.heroBeTreatHP += ev.value;
            ev.source.heroTreatHP += ev.value;
        }
        private void DoHpChange(double val)
        {
            this.heroAttribtueManager.DoHpChange(val);
        }
        private void DoAngerChange(double val)
        {
            this.heroAttribtueManager.DoAngerChange(val);
        }
        private void DoMpChange(double val)
        {
            this.heroAttribtueManager.DoMpChange(val);
        }
        #endregion
        /// <summary>
        /// Resolves one damage value on this hero. Zero values return before any handler;
        /// invincibility sets the value to 0 and damage immunity sets it to 1. Otherwise physical
        /// or magic immunity stops the hit entirely, a crit roll may multiply it, post-damage
        /// handlers run, and the result is raised to at least 1. HP, totals, lifesteal and the kill
        /// check follow.
        /// </summary>
        private void DoBeDamage(ref ExportValue ev, ref EngineExportOnceData onceData)
        {
            AttackType attackType = onceData.attackType;
            if (ev.value == 0)
            {
                return;
            }
            // Pre-damage handlers see the value before any of these rules apply.
            if (this.onPreDamageHandler != null)
            {
                this.onPreDamageHandler(onceData, ev);
            }
            string debugtypeString = "[BeDamage]\n";
            double originDamage;
            originDamage = ev.value;
            double finalDamage = 0;
            bool isCrit = false;
            if (this.heroAttribtueManager.Invince)
            {
                //如果是无敌，	  伤害置为0，		伤害类型为免疫
                ev.value = 0;
                ev.damageType = HpInfSpecialType.IGONORE;
                debugtypeString += string.Format("value:{0} damageType:{1}\n", ev.value, ev.damageType);
            }
            else if (this.heroAttribtueManager.GetBufferInflunceTypeVal(BufferInfluenceType.IMMUNE_DAMAGE) > 0)
            {
                //如果免疫伤害，	  伤害置为1，		伤害类型为免疫
                ev.value = 1;
                ev.damageType = HpInfSpecialType.Immune;
                debugtypeString += string.Format("value:{0} damageType:{1}\n", ev.value, ev.damageType);
            }
            else
            {
                //释放的技能类型及相关内容
                if (onceData.onceCast != null)
                {
                    switch (attackType)
                    {
                        //物理与法术：先判断免疫，再计算暴击
                        case AttackType.PHY:
                        case AttackType.MAG:
                            // An immunity returns before lastAttacker, HP and totals are touched.
                            // Invincibility, by contrast, still records the attacker with a value
                            // of 0.
                            if ((heroAttribtueManager.IsPhysicsImmunity && attackType == AttackType.PHY))
                            {
                                ev.damageType = HpInfSpecialType.IsPhysicsImmunity;
                                debugtypeString += string.Format("value:{0} damageType:{1}\n", ev.value, ev.damageType);
                                if (UnityEngine.Debug.logger.logEnabled)
                                    CysaVel.LogFact.Inst().LogMsg(debugtypeString);
                                return;
                            }
                            if (heroAttribtueManager.IsMagicImmunity && attackType == AttackType.MAG)
                            {
                                ev.damageType = HpInfSpecialType.IsMagicImmunity;
                                debugtypeString += string.Format("value:{0} damageType:{1}\n", ev.value, ev.damageType);
                                if (UnityEngine.Debug.logger.logEnabled)
                                    CysaVel.LogFact.Inst().LogMsg(debugtypeString);
                                return;
                            }
                            finalDamage = originDamage;
                            // Crit chance is the source's crit for the target's career minus the
                            // target's anti-crit for the source's career. 0.3 − 0.1 = 0.2, so a
                            // roll of 0.15 crits, and 1000 damage with a factor of 1.5 becomes
                            // 1500.
                            double tem = onceData.source.heroAttribtueManager.critRadio.GetvalforCaree(ev.target.modelData.careerId) - ev.target.heroAttribtueManager.anicritRadio.GetvalforCaree(onceData.source.modelData.careerId);
                            if (this.randomUtil.value <= tem)
                            {
                                isCrit = true;
                            }

                            //暴击
                            if (isCrit)
                            {
                                finalDamage *= onceData.source.heroAttribtueManager.critDamageFactor.value;
                                ev.damageType = HpInfSpecialType.Crit;
                            }
                            debugtypeString += string.Format("value:{0} damageType:{1} isCrit:{2} critDamageFactor{3}\n", ev.value, ev.damageType, isCrit, onceData.source.heroAttribtueManager.critDamageFactor.value);
                            break;
                        default:
                            finalDamage = originDamage;
                            break;
                    }
                }
                else
                {
                    finalDamage = originDamage;
                }
                ev.value = finalDamage;
                E_Debug.Log(debugtypeString + "finalDamage:" + ev.value + "\n ");
                // Handlers run in this order: the source's export handler, this hero's post-damage
                // handler, then the player's notice. They can change ev.value before the minimum
                // of 1 is applied.
                onceData.source.ExportPostDamage(onceData, ev);
                if (this.onPostDamageHandler != null)
                {
                    this.onPostDamageHandler(onceData, ev);
                }

                this.player.PostExportPlayerHeroDamage(onceData.source, this);

                //受到伤害最少为1
                ev.value = System.Math.Max(ev.value, 1);
            }
            // lastAttacker is updated for invincible and immune hits too. The damage total
            // credited to it uses the final value.
            lastAttacker = ev.source;
            this.DoHpChange(-ev.value);
            if (lastAttacker != null)
            {
                lastAttacker.heroDamage += ev.value;
            }
            this.heroBeDamage += ev.value;

            if (!onceData.source.isDead)
            {
                // Lifesteal uses finalDamage, the post-crit value before handlers and the minimum,
                // so invincible and damage-immune hits (finalDamage 0) never heal. 1500 damage at
                // 10% bloodSucking sends a 150 heal to the source through manager.DoExportData.
                if (ev.value > 0 && onceData.onceCast != null)
                {
                    double haveSuckHpValue = 0;
                    double bloodSucking = onceData.source.heroAttribtueManager.bloodSucking;
                    haveSuckHpValue = finalDamage * bloodSucking;
                    if (haveSuckHpValue > 0)
                    {
                        var suckEv = this.manager.poolUtil.Spwan<ExportValue>();
                        suckEv.Init(this, onceData.source, haveSuckHpValue, ExportValueClass.BUFF_TREATHP, HpInfSpecialType.Suck);
                        manager.DoExportData(suckEv, onceData);
                    }
                }
            }
            // No kill is credited for self-damage. The anger reward goes to the summon's owner
            // source when the killer is a summon, and then Dead runs, which may still turn into
            // near-death.
            if (this.manager.battleTypeInterface.DetectHeroBeKill(this, onceData) && this != ev.source)
            {
                var killEv = this.manager.poolUtil.Spwan<ExportValue>();
                if (lastAttacker.isSummon)
                {
                    killEv.Init(this, lastAttacker.ownerSummon.source, this.heroAttribtueManager.deadReturnAnger, ExportValueClass.ANGER, HpInfSpecialType.Kill);

                }
                else
                {
                    killEv.Init(this, lastAttacker, this.heroAttribtueManager.deadReturnAnger, ExportValueClass.ANGER, HpInfSpecialType.Kill);
                }
                manager.DoExportData(killEv, onceData);
                Dead(ref onceData);
            }
        }
        private void ExportPostDamage(EngineExportOnceData onceData, ExportValue ev)
        {
            // Raised on the source hero, so its subscribers see damage it dealt rather than damage
            // it took.
            if (this.onPostExportDamageHandler != null)
            {
                this.onPostExportDamageHandler(onceData, ev);
            }
        }
        #endregion
        public static ExportValueClass GetExportValueClassFormSpeState(SpeState speState)
        {
            // Maps a hit state to the export class that DoExportData sends back to the matching
            // ChangeTo method. NONE and any unlisted state map to NONE.
            switch (speState)
            {
                case SpeState.NONE:
                    return ExportValueClass.NONE;
                case SpeState.NONE_CONTROLLER_NORMAL:
                    return ExportValueClass.PABODY_HIT;
                case SpeState.NORMAL:
                    return ExportValueClass.NORMAL_HIT;
                case SpeState.HIT_FLY:
                    return ExportValueClass.HIT_FLY;
                case SpeState.SKILL_MOVE:
                    return ExportValueClass.SKILL_MOVE;
                case SpeState.FLOAT:
                    return ExportValueClass.FLOAT;
                case SpeState.FLOAT_BIG:
                    return ExportValueClass.FLOAT_BIG;
                case SpeState.HIT_DOWN:
                    return ExportValueClass.HIT_DOWN;
                case SpeState.AFTER_DOWN:
                    return ExportValueClass.DOWN_AFTER;
                case SpeState.BEFORE_DOWN:
                    return ExportValueClass.DOWN_BEFORE;
                default:
                    return ExportValueClass.NONE;
            }
        }
        internal void DoExportData(ExportValue ev, EngineExportOnceData onceData)
        {
            // Dispatches on ev.target, not on the instance it is called through. Negative heals
            // are dropped, PABODY_HIT and the buff and shield classes do nothing here, and
            // SKILL_MOVE requires ev to be an ExportSkillMoveValue.
            switch (ev.exportValClass)
            {
                case ExportValueClass.DEMAGE:
                    ev.target.DoBeDamage(ref ev, ref onceData);
                    break;
                case ExportValueClass.SHIELDWEAPON:
                    ev.target.DoShieldWeaponDamage(ref onceData, ev.value);
                    break;
                case ExportValueClass.BUFF_TREATHP:
                    if (ev.value < 0)
                    {
                        return;
                    }
                    ev.target.DoBeHpTreated(ref ev, ref onceData);
                    break;
                case ExportValueClass.MP:
                    ev.target.DoMpChange(ev.value);
                    break;
                case ExportValueClass.ANGER:
                    ev.target.DoAngerChange(ev.value);
                    break;
                case ExportValueClass.COMBO:
                    ev.target.player.AddComboNum((int)ev.value);
                    break;
                case ExportValueClass.FLOAT:
                    ev.target.ChangToFloat(ev.value);
                    break;
                case ExportValueClass.FLOAT_BIG:
                    ev.target.ChangToBigFloat(ev.value);
                    break;
                case ExportValueClass.HIT_FLY:
                    ev.target.ChangeToFly(ev.value);
                    break;
                case ExportValueClass.NORMAL_HIT:
                    //被打击的
                    ev.target.ChangToHit(ev.value);
                    break;
                case ExportValueClass.PABODY_HIT:
                    break;
                case ExportValueClass.HIT_DOWN:
                    ev.target.ChangeToHitDown(ev.value);
                    break;
                case ExportValueClass.DOWN_AFTER:
                    ev.target.ChangeToAfterDown(ev.value);
                    break;
                case ExportValueClass.DOWN_BEFORE:
                    ev.target.ChangeToBeforeDown(ev.value);
                    break;
                case ExportValueClass.SKILL_MOVE:
                    ev.target.StartMoveLogic(ev as ExportSkillMoveValue);
                    break;
                case ExportValueClass.BUFF_INFLUNCE:
                    break;
                case ExportValueClass.BUFF_INFLUNCE_UNLOAD:
                    break;
                case ExportValueClass.SHIELD:
                    break;
                default:
                    break;
            }
        }
        #endregion
        /// <summary>
        /// source is the previous position and target the new one.
        /// </summary>
        public delegate void OnHeroPosChanged(EngineHero hero, UnityEngine.Vector3 source, UnityEngine.Vector3 target);
        public delegate void OnDamage(EngineExportOnceData onceData, ExportValue hp);
        public delegate void OnDead(EngineHero killer, EngineHero deader);
        public delegate void OnBeAttackedHandler(EngienSkill skill);
        public delegate void OnAddSummonHandler(EngienSkill skill, EngineHero bc);
        public delegate void OnRemoveSummonHandler(EngineHero bc);

    }
}

/*
 * Defines the scene event types and the static dispatcher that routes them. SceneEvent fixes its
 * Type enum value when constructed, and each subclass fixes its own type and carries one kind of
 * payload, mostly from battle logic to the scene. Plain holders convert protocol (PB) structures
 * into scene-side values. SceneEventManager keeps two static tables: multicast handlers per type,
 * and transfer targets per type. SendEvent first runs the handlers for the event's own type, then
 * wraps the event in a pooled TransferSceneEvent for each transfer target and dispatches that too.
 * Init installs the common transfers, and Release empties both tables, including every registered
 * handler.
 */
using System.Collections.Generic;
using UnityEngine;
using Battle.Engine;
using Battle.Engine.InputData;
using CysaVel.PB;
using Battle;
namespace CysaVel
{
    /// <summary>
    /// Tells the scene that a hero's skill ended, with the hero given by GUID and the skill by its
    /// id.
    /// </summary>
    public class SceneEvent_Battle_LogicToScene_EndSkill : SceneEvent
    {
        public long heroGUID;
        public int skillId;
        /// <summary>
        /// The base constructor stores the type, so only handlers registered for
        /// Battle_LogicToScene_EndSkill receive this event.
        /// </summary>
        public SceneEvent_Battle_LogicToScene_EndSkill() : base(SceneEvent.Type.Battle_LogicToScene_EndSkill) { }
    }
    /// <summary>
    /// Plain data holder that does not derive from SceneEvent, so it cannot be passed to
    /// SceneEventManager.SendEvent itself.
    /// </summary>
    public class SkillStartOperation
    {
        public long heroGUID;
        public int skillId;

    }
    /// <summary>
    /// Same shape as SkillStartOperation and likewise not a SceneEvent.
    /// </summary>
    public class SkillEndOperation
    {
        public long heroGUID;
        public int skillId;

    }
    /// <summary>
    /// Batches hero-level changes from logic: heroes to load, hero GUIDs to unload, and key-state
    /// and collect-state messages.
    /// </summary>
    public class SceneEvent_Battle_LogicToScene_HeroChange : SceneEvent
    {
        /// <summary>
        /// Every list starts empty rather than null, so consumers can iterate without null checks
        /// when a batch has nothing of that kind.
        /// </summary>
        public List<EngineHero> loadHeros = new List<EngineHero>();
        public List<long> unloadHeroIds = new List<long>();
        public List<InputTreasureKeyStateData> keyStateChangeMsgs = new List<InputTreasureKeyStateData>();
        public List<InputPlayerCollectStateData> playerCollectStateChangeMsgs = new List<InputPlayerCollectStateData>();
        /// <summary>
        /// The dispatched type is Battle_LogicToScene_PlayerChange, not a HeroChange member, so
        /// handlers for this event must register under PlayerChange.
        /// </summary>
        public SceneEvent_Battle_LogicToScene_HeroChange() : base(SceneEvent.Type.Battle_LogicToScene_PlayerChange) { }
    }
    /// <summary>
    /// Batches object-level changes: object data to load, object GUIDs to unload, and picked
    /// building GUIDs.
    /// </summary>
    public class SceneEvent_Battle_LogicToScene_ObjChange : SceneEvent
    {
		public List<InputTreasureObjData> loadObjects = new List<InputTreasureObjData>();
		public List<long> unloadObjects = new List<long>();
        public List<long> pickedBuildings = new List<long>();
        public SceneEvent_Battle_LogicToScene_ObjChange() : base(SceneEvent.Type.Battle_LogicToScene_ObjChange) { }
    }
    public class SceneEvent_Battle_LogicToScene_BeAttackStateChange : SceneEvent
    {
        /// <summary>
        /// One entry per changed be-attack state; the list can hold several changes in one event.
        /// </summary>
        public List<InputTreasureBeAttackStateData> attackStateChanges = new List<InputTreasureBeAttackStateData>();

        public SceneEvent_Battle_LogicToScene_BeAttackStateChange() : base(SceneEvent.Type.Battle_LogicToScene_BeAttackStateChange) { }
    }

    /// <summary>
    /// Buff deltas for a remote cast: new buffs arrive as full InstBuffData, while removed buffs
    /// are given only by their long id.
    /// </summary>
    public class RemoteAttributeEventData {
        public List<InstBuffData> loadBuffs = new List<InstBuffData>();
        public List<long> unloadBuffs = new List<long>();
    }

    /// <summary>
    /// Scene-side result of one skill cast, built either empty or from a PB BattleOneCastData.
    /// </summary>
    public class BattleOneCastEventData
	{
        public long heroGuid;
        public int skillId;
        public int releaseId;
        public Vector3 effectPos;
        public Vector3 effectForward;
        public long buffGuid;
        public long comboPlayerId;
        public int comboNum;

        /// <summary>
        /// Neither constructor sets this, so it stays null until a caller assigns the cast's
        /// attribute exports.
        /// </summary>
        public LocalAttributeEventData Exports;

        public BattleOneCastEventData(){
        }
        /// <summary>
        /// Copies the hero GUID, skill, release id, effect position and direction, and buff GUID.
        /// comboPlayerId and comboNum are not read from castData and stay 0.
        /// </summary>
        public BattleOneCastEventData(BattleOneCastData castData){
            this.heroGuid = castData.guid;
            this.skillId = castData.skillId;
            this.releaseId = castData.releaseId;
            // The PB vector's components are copied one by one into a new Unity Vector3, so later
            // changes to castData do not reach this field.
            this.effectPos = new Vector3(castData.effectPos.vecX, castData.effectPos.vecY, castData.effectPos.vecZ);
            this.effectForward = new Vector3(castData.effectForward.vecX, castData.effectForward.vecY, castData.effectForward.vecZ);
            this.buffGuid = castData.buffGuid;
        }
	}
    /// <summary>
    /// Collects every attribute effect of a cast, grouped by kind. Removals and deaths are given as
    /// GUID lists, while additions such as buffs, projects and summoned heroes carry their full
    /// data.
    /// </summary>
    public class LocalAttributeEventData
    {
        public List<HpExportEventData> hps = new List<HpExportEventData>();
        public List<MpExportEventData> mps = new List<MpExportEventData>();
        public List<AngerExportEventData> angers = new List<AngerExportEventData>();
        public List<MoveEventData> mvbds = new List<MoveEventData>();
        public List<FloatBreakEventData> speEventDatas = new List<FloatBreakEventData>();
        public List<long> deadHeroGUIDS = new List<long>();
        /// <summary>
        /// Kept apart from deadHeroGUIDS, so consumers can handle these deaths differently from
        /// ordinary ones.
        /// </summary>
        public List<long> invicibleDeadHeroGUIDS = new List<long>();
        public List<BuffFacor> buffFactor = new List<BuffFacor>();
        public List<BuffFacor> unBuffFactor = new List<BuffFacor>();
        public List<InstBuffData> loadBuffs = new List<InstBuffData>();
        public List<long> unloadBuffs = new List<long>();
        public List<InstProjectData> loadProjects = new List<InstProjectData>();
        public List<long> unloadProjects = new List<long>();
        public List<EngineHero> summonHeros = new List<EngineHero>();
        public List<long> unSummonHeroGUIDs = new List<long>();
        public List<long> shieldWeaponBreakHeroGUIDs = new List<long>();
        public List<long> shieldGuardHeroGUIDS = new List<long>();
    }
    /// <summary>
    /// Scene-side copy of a PB FloatBreakData, keyed by source and target hero GUIDs.
    /// </summary>
    public class FloatBreakEventData
    {
        public long sourceHeroGUID;
        public long targetHeroGUID;
        public int speState;
        public double duration;
        public double height;
        public string hitAniRes;
        public FloatBreakEventData() { }
        public FloatBreakEventData(FloatBreakData floatBreakData)
        {
            this.sourceHeroGUID = floatBreakData.sourceGUID;
            this.targetHeroGUID = floatBreakData.targetGUID;
            // The PB speState is stored as a plain int, so consumers compare it numerically and
            // not against the PB type.
            this.speState = (int)floatBreakData.speState;
            this.duration = floatBreakData.duration;
            this.height = floatBreakData.height;
            this.hitAniRes = floatBreakData.hitAniRes;
        }
    }
    /// <summary>
    /// One HP change for the scene, with the hero GUIDs taken from view actors rather than from the
    /// PB data.
    /// </summary>
    public class HpExportEventData
    {
        public int hpDelta;
        public long targetHeroGUID;
        public long sourceHeroGUID;
        public HpInfSpecialType infType;
        public HpExportEventData() { }
        /// <summary>
        /// GUIDs are read from each actor's instHeroData. A null actor leaves its GUID at 0: with
        /// acotr set and sourceAcotr null, targetHeroGUID is acotr's guid and sourceHeroGUID is 0.
        /// </summary>
        public HpExportEventData(HpExportData hpData, ViewActor acotr, ViewActor sourceAcotr)
        {
            this.hpDelta = hpData.hpDelta;
            if (acotr != null)
            {
                this.targetHeroGUID = acotr.instHeroData.guid;
            }
            if (sourceAcotr != null)
            {
                this.sourceHeroGUID = sourceAcotr.instHeroData.guid;
            }
            // The PB infType is cast straight to HpInfSpecialType, so the two enumerations must
            // keep matching numeric values.
            this.infType = (HpInfSpecialType)hpData.infType;
        }
    }
    public class MpExportEventData
    {
        public int mpDelta;
        public long targetHeroGUID;
        public long sourceHeroGUID;
    }
    /// <summary>
    /// Shares its name with CysaVel.PB.DeadExportData. Inside namespace CysaVel the short name
    /// resolves to this class, so the constructor spells out the PB type in full.
    /// </summary>
    public class DeadExportData
    {
        public long targetHeroGUID;
        public long sourceHeroGUID;
        public DeadExportData(CysaVel.PB.DeadExportData dead)
        {
            // The PB field deadGUID becomes targetHeroGUID: the dead hero is the target and
            // sourceGUID is the killer.
            this.targetHeroGUID = dead.deadGUID;
            this.sourceHeroGUID = dead.sourceGUID;
        }
    }
    public class AngerExportEventData
    {
        public int angerDelta;
        public long targetHeroGUID;
    }
    /// <summary>
    /// A forced movement of a target hero, given as a direction, a speed and a duration, with an
    /// int camera sprint value.
    /// </summary>
    public class MoveEventData
    {
        public long targetHeroGUID;
        public long sourceHeroGUID;
        public double duration;
        public Vector3 dir;
        public double speed;
        public int cameraSprint;
    }
    /// <summary>
    /// One buff factor value applied to a target hero; it is used in both the buffFactor and
    /// unBuffFactor lists of LocalAttributeEventData.
    /// </summary>
    public class BuffFacor
    {
        public int factorId;
        public long targetHeroGUID;
        public double val;
        public BuffFacor() { }
        /// <summary>
        /// Copies the factor id, target GUID and value from the PB BuffFacorData, renaming
        /// targetGUID to targetHeroGUID.
        /// </summary>
        public BuffFacor(BuffFacorData buffFacorData)
        {
            this.factorId = buffFacorData.factorId;
            this.targetHeroGUID = buffFacorData.targetGUID;
            this.val = buffFacorData.val;
        }
    }

    public class SceneEvent_Battle_RemoteLogicToScene_SkillExport : SceneEvent
    {
        /// <summary>
        /// Despite its name, this list holds RemoteAttributeEventData entries, meaning buff load
        /// and unload sets, not BattleOneCastEventData.
        /// </summary>
        public List<RemoteAttributeEventData> battleOneCastDatas = new List<RemoteAttributeEventData>();

        public SceneEvent_Battle_RemoteLogicToScene_SkillExport() : base(SceneEvent.Type.Battle_LogicToScene_RemoteSkillExport) { }
    }
    public class SceneEvent_Battle_LogicToScene_SkillExport : SceneEvent
    {
        /// <summary>
        /// One entry per cast reported by local logic; each entry may carry its own Exports.
        /// </summary>
        public List<BattleOneCastEventData> battleOneCastDatas = new List<BattleOneCastEventData>();

        public SceneEvent_Battle_LogicToScene_SkillExport() : base(SceneEvent.Type.Battle_LogicToScene_SkillExport) { }
    }
    public class SceneEvent_Battle_LogicToScene_Move : SceneEvent
    {
        /// <summary>
        /// Move means the hero is moving along direction, and End means the movement stopped.
        /// </summary>
        public enum State
        {
            Move,
            End
        }
        public State state;
        public Vector2 direction;
        public long heroGUID;
        public SceneEvent_Battle_LogicToScene_Move() : base(SceneEvent.Type.Battle_LogicToScene_HeroMove) { }
    }
    /// <summary>
    /// Logic's detection report for a hero, with two float size values, a ReleaseRangeType and a
    /// detect flag.
    /// </summary>
    public class SceneEvent_Battle_LogicToScene_Detect : SceneEvent
    {
        public long heroGUID;
        public float radius_length;
        public float angle_width;
        public ReleaseRangeType rangeType;
        public bool detect;
        public SceneEvent_Battle_LogicToScene_Detect() : base(SceneEvent.Type.Battle_LogicToScene_Detect) { }
    }
    public class SceneEvent_Battle_LogicToScene_BreakCombo : SceneEvent
    {
        /// <summary>
        /// Identifies the player whose combo is broken, by player id rather than hero GUID.
        /// </summary>
        public long playerID;
        public SceneEvent_Battle_LogicToScene_BreakCombo() : base(SceneEvent.Type.Battle_LogicToScene_BreakCombo) { }
    }
    public class SceneEvent_Battle_LogicToScene_OrderEnemyEnterBattle : SceneEvent
    {
        public int order;
        /// <summary>
        /// Dispatched as Battle_LogicToScene_OrderEnemyBornBattle, so handlers must register under
        /// that Born member.
        /// </summary>
        public SceneEvent_Battle_LogicToScene_OrderEnemyEnterBattle() : base(SceneEvent.Type.Battle_LogicToScene_OrderEnemyBornBattle) { }
    }
    public class SceneEvent_Battle_LogicToScene_OrderEnemyDeadBattle : SceneEvent
    {
        public int order;
        public SceneEvent_Battle_LogicToScene_OrderEnemyDeadBattle() : base(SceneEvent.Type.Battle_LogicToScene_OrderEnemyDeadBattle) { }
    }
    public class SceneEvent_Battle_LogicToScene_ExchangeMainHero : SceneEvent
    {
        public long heroGUID;
        /// <summary>
        /// Not initialized, so this dictionary is null unless the sender fills it.
        /// </summary>
        public Dictionary<int ,int> skillDatas;
        public SceneEvent_Battle_LogicToScene_ExchangeMainHero() : base(SceneEvent.Type.Battle_LogicToScene_ExchangeMainHero) { }
    }
    public class SceneEvent_Battle_LogicToScene_ExchangeTeam : SceneEvent
    {
        /// <summary>
        /// Internal, so code outside this assembly cannot read or set the exchange type.
        /// </summary>
        internal ExchangeTeamType exchangeType;
        /// <summary>
        /// Defaults to true, so a sender that does not set it reports an attack-side exchange.
        /// </summary>
        public bool isAttack = true;
        /// <summary>
        /// Both GUID lists start empty, so the team before and after the exchange can be compared
        /// even when one side is empty.
        /// </summary>
        public List<long> lastTeamGuids = new List<long>();
        public List<long> teamGuids = new List<long>();
        public SceneEvent_Battle_LogicToScene_ExchangeTeam() : base(SceneEvent.Type.Battle_LogicToScene_ExchangeTeam) { }
    }
    /// <summary>
    /// Carries no payload; the type alone signals that a requested move finished.
    /// </summary>
    public class SceneEvent_LogicToScene_RequestMoveDone : SceneEvent
    {
        public SceneEvent_LogicToScene_RequestMoveDone() : base(SceneEvent.Type.Battle_LogicToScene_RequestMoveDone) { }
    }
    public class SceneEvent_LogicToScene_ObstacleEvent : SceneEvent
    {
        public long obstacleGUID;
        /// <summary>
        /// An int state code for the obstacle given by obstacleGUID.
        /// </summary>
        public int newState;
        public SceneEvent_LogicToScene_ObstacleEvent() : base(SceneEvent.Type.Battle_LogicToScene_ObstacleEvent) { }
    }
    public class SceneEvent_LogicToScene_HeroDeadEvent : SceneEvent
    {
        /// <summary>
        /// A list, so one event can report several heroes dying together.
        /// </summary>
        public List<long> heroGUID = new List<long>();
        public SceneEvent_LogicToScene_HeroDeadEvent() : base(SceneEvent.Type.Battle_LogicToScene_HeroDeadEvent) { }
    }

    public class SceneEvent_LogicToScene_MainHeroTargetChange : SceneEvent
    {
        public long heroGUID;
        /// <summary>
        /// Uses the enum member spelled Battlet_LogicToScene_MainHeroTargetChange, which handlers
        /// must also use.
        /// </summary>
        public SceneEvent_LogicToScene_MainHeroTargetChange() : base(SceneEvent.Type.Battlet_LogicToScene_MainHeroTargetChange) { }
    }
    public class SceneEvent_LogicToScene_HeroReboen : SceneEvent
    {
        public long heroGUID;
        public SceneEvent_LogicToScene_HeroReboen() : base(SceneEvent.Type.Battle_LogicToScene_HeroReboen) { }
    }
    /// <summary>
    /// Ride state change from logic, with the hero, the horse id and an int ride flag.
    /// </summary>
    public class SceneEvent_LogicToScene_Ride : SceneEvent
    {
        public long heroGUID;
        public int horseId;
        public int rideOrNot;
        public SceneEvent_LogicToScene_Ride() : base(SceneEvent.Type.Battle_LogicToScene_Ride) { }
    }
    /// <summary>
    /// Same fields as SceneEvent_LogicToScene_Ride but a different type, so its handlers are kept
    /// apart from logic-side ride handlers.
    /// </summary>
    public class SceneEvent_ViewToRide_Data : SceneEvent
    {
        public long heroGUID;
        public int horseId;
        public int rideOrNot;
        public SceneEvent_ViewToRide_Data() : base(SceneEvent.Type.SceneEvent_ViewToRide_Data) { }

    }


    /// <summary>
    /// Reports an interrupted skill. Type is named without qualification because the nested enum is
    /// inherited from SceneEvent.
    /// </summary>
    public class Battle_LogicToScene_InterruptSkill : SceneEvent
    {
        public long heroGUID;
        public int skillId;
        public bool accord;
        public Battle_LogicToScene_InterruptSkill():base(Type.Battle_LogicToScene_InterruptSkill)
        {
        }
    }
    public class Battle_LogicToSceneMainHeroSafeStateChange : SceneEvent
    {
        /// <summary>
        /// Two flags plus a scene safe-area id describing the main hero's safe-area transition.
        /// </summary>
        public bool enterOrLeave;
        public bool safeState;
        public int sceneSafeID;
        public Battle_LogicToSceneMainHeroSafeStateChange() : base(Type.Battle_LogicToSceneMainHeroSafeStateChange) { }
    }
    public class Battle_LogicToScene_Error : SceneEvent
    {
        /// <summary>
        /// A numeric error id with a text description for the scene to show or log.
        /// </summary>
        public int errorID;
        public string errorDesc;
        public Battle_LogicToScene_Error() : base(Type.Battle_LogicToScene_Error) { }
    }
    /// <summary>
    /// Base of every dispatched event. SceneEventManager routes only on type, so subclasses differ
    /// only in the payload they add.
    /// </summary>
    public class SceneEvent
    {
        private Type m_type;
        public SceneEvent(Type aType)
        {
            m_type = aType;
        }
        /// <summary>
        /// Leaves m_type at default(Type), which is 0 and so SEvt_UI_Page_Open, not None (-1).
        /// Callers using this constructor must set type afterwards, as SendEvent does for transfer
        /// events.
        /// </summary>
        public SceneEvent() { }
        /// <summary>
        /// Settable so a pooled instance can be retargeted to another type before it is sent.
        /// </summary>
        public Type type { set { m_type = value; } get { return m_type; } }
        /// <summary>
        /// None is -1 and the next member is 0, so Count equals the number of members between None
        /// and Count.
        /// </summary>
        public static int Count { get { return (int)Type.Count; } }


        /// <summary>
        /// Members after None take implicit consecutive values, so inserting one shifts every later
        /// member's number and changes Count.
        /// </summary>
        public enum Type
        {
            None = -1,
            // 界面层相关的 
            SEvt_UI_Page_Open,
            SEvt_UI_Page_Close,
            SEvt_UI_Page_CoverPage_Open,
            SEvt_UI_Page_CoverPage_Close,

            SceneEvent_Logic2Scene_Combo,

            SEvt_UI_ToggleHomePageOtherBtns,
            SEvt_UI_ToggleTopTriangleBtn,
            SEvt_UI_HomePageToOrig,
            SEvt_UI_HomePageGetBackBtn,
            SEvt_UI_HomePageExpAni,
            SEvt_UI_HomePageDailySign,
            SEvt_UI_HomePageSevenDay,
            SEvt_UI_HomePageBuffDes,
            SEvt_UI_HomePageBuffDesDestroy,
            SEvt_UI_TooggleLeftTriangleBtn,

            // 副本场景相关的
            SceneEvent_CloseTaskGuide,
            //全屏提示
            AllEnemyShowTips, //（需要传参 正常按钮 刷新 删除  剩余敌人数量）


            //Boss来了

            StrongEnemyTips,//（需要传参  boss UID  BOSS在线 击杀BOSS）
            DropItem,//（需要参数 1.最开始UID 2.最终目标UID 3.原图标 4.目标图标  5.生成次数）	最后掉落（和上面相反）
            GetDropItem,
            Player_UpLevel,

            //副本通关
            FubenCopyPass,

            //镜头减速（布尔值控制是否开启镜头减速功能）
            CameraSlow,
            // 屏幕提示语
            WordsTips,

            // 怒气增加特效
            CreateAngerEffect,
            //影子配置响应
            ShadowConfig,



            //战斗场景相关的
            Battle_SceneToLogic_StartBattleRunning,
            Battle_SceneToLogic_HerosSkillRequest,
            SceneEvent_Battle_SceneToLogic_HerosSkillPressRequest,
            Battle_SceneToLogic_JoyStick,
            Battle_SceneToLogic_RequestMove,
            Battle_SceneToLogic_RequestCancleMove,
            Battle_SceneToLogic_ExchangeHero,
            Battle_SceneToLogic_ExchangeTeam,
            Battle_LogicToScene_StartSkill,
            Battle_LogicToScene_InterruptSkill,
            Battle_LogicToScene_EndSkill,
            Battle_LogicToScene_SkillExport,
            Battle_LogicToScene_RemoteSkillExport,
            Battle_LogicToScene_HeroMove,
            Battle_LogicToScene_Detect,
            Battle_LogicToScene_BreakCombo,
            Battle_LogicToSence_PVEBattleOver,
            Battle_LogicToScene_OrderEnemyBornBattle,
            Battle_LogicToScene_OrderEnemyDeadBattle,
            Battle_LogicToScene_ExchangeMainHero,
            Battle_LogicToScene_ExchangeTeam,
            Battle_LogicToScene_RequestMoveDone,
            Battle_LogicToScene_ObstacleEvent,
            Battle_LogicToScene_HeroDeadEvent,
            Battlet_LogicToScene_MainHeroTargetChange,
            Battle_LogicToScene_HeroReboen,
            Battle_LogicToScene_Ride,
            Battle_LogicToScene_PlayerChange,
            Battle_LogicToScene_ObjChange,
            Battle_LogicToScene_BeAttackStateChange,
            SceneEvent_ViewToRide_Data,
            Battle_LogicToSceneMainHeroSafeStateChange,
            Battle_LogicToScene_Error,
            Battle_ServerToClient_MmoSkillExport,



            SEvt_L2S_PveBossAppear,
            Battle_LogicToScene_Buff,        //触发了一个新的buff效果
            Battle_LogicToScene_BuffRemove,    //buff效果结束


            SEvt_LS_WinCodiStatChanged,

            SEvt_LS_PveStartBattle,
            SEvt_LS_PveLeaveScene,
            //成长
            SceneEvent_GrowToLogic_SkillPoschange,  //技能位置改变
            SceneEvent_GrowTogic_SkillChange,    //技能解锁
            SceneEvent_GrowTogic_RideSkillChange,   //刷新天赋
            SceneEvent_GrowTogic_ZhenYanSkillChange,  //洞天
            SceneEvent_GrowTogic_ChongxueSkillChange, //冲穴
            SceneEvent_GrowTogic_XinjueSkillChange,    //心决
            SceneEvent_GrowToLogic_HeroUp,       //升阶
            SceneEvent_GrowToLogic_HeroAttribute, //刷新属性
              SceneEvent_GrowToLogic_RideCustomChange, //更换坐骑皮肤
            SceneEvent_GrowTogic_RideCanUse,   //坐骑解锁
            SceneEvent_GrowTogic_IsShowRideCustom, //是否显示坐骑外观
            SceneEvent_GrowTogic_RideQultiyChange, //坐骑升阶
            SceneEvent_GrowTogic_CountryChange,
            SceneEvent_GrowTogic_TitleChange,
            SceneEvent_GrowTogic_OfficeChange,
            SceneEvent_GrowTogic_NameChange,
            SceneEvent_GrowTogic_VipChange,
            SceneEvent_GrowTogic_EquipChange,       //装备
            SceneEvent_GrowTogic_TeamMemberChange,  //队伍成员变化
            SceneEvent_GrowTogic_TeamStatusChange,  //队长状态改变
            SceneEvent_GrowTogic_FriendChange,      //好友状态改变
            SceneEvent_GrowTogic_FOIChange,           //是否在世界频道发言
            SceneEvent_GrowTogic_TransferStateChange, //转生状态切换
            SceneEvent_GrowTogic_PlayerTypeChange,    //玩家归属类型变化(NPC, 玩家, 怪物)
           SceneEvent_GrowTogic_GuildNameChange,  //帮派名称改变
           SceneEvent_GrowTogic_GuildPostChange,  //帮派职位改变
            SceneEvent_GrowTogic_ChengHaoChange,
            SceneEvent_GrowTogic_TalismanChange, //符印
            SceneEvent_GrowTogic_HelpFightChange,   //试炼秘境的助战
            // 副本的开始和结束
            FubenBegin,
            FubenBeginEpisodeOver,
            FubenEnd,
            FubenEndEpisodeOver,
            SceneResourceLoadDone,

            // 云塔  或者其他一事件触发的剧情  开始做剧情    结束做剧情    剧情已经做完
            SEvt_LS_DialogEnd,
            SEvt_LS_RoleBorn,
            SEvt_V2V_RolePlaySkill,
            SEvt_CopyAnimStart,
            SEvt_CopyAnimEnd,
            SEvt_CopyAnimLodFin,
            CopyStory_Stop,

            SEvt_CharactorApper,
            SEvt_CharactorDisappear,
            SEvt_NpcCameraFeatureEnd_PlayEpisode,

            SEvt_ViewActorAI_SwitchState,

            SEvt_TaskFresh,
            SEvt_TaskUpdate,
            SEvt_TaskFinish,

            SEvt_TaskGuide_Begin,
            SEvt_TaskGuide_End,


              /*special event*/
            SEvt_UltraSKillBlackScreen,
              
            SEvt_GotTeamInvitation,
            SEvt_GuideUnit_Begin,
            SEvt_GuideUnit_End,
            //退出路由
            SEvt_QuitRoute,
            //退出路由忽略page
            SEvt_QuitRoute_IgnorePage,

            SEvt_Module_Unlock,
            SEvt_Task_Btn_Click,

            SEvt_MMO_MainRole_Be_Attack,

            //退出路由
            SEvt_Quit_Loading_Bar,

            //势力信息变化
            SEvt_Country_Flag_Change,
            SEvt_Country_Flag_Target,
            //冲值引导条件
            SEVT_PushPayCondition_FubenFail,
            SEVT_PushPayCondition_ArenaFail,
            SEvet_TeamFuben_Wave_Change,
            SEvet_TeamFuben_Other_Player_Leave,
            SEvet_QieCuo_RedPoint,
            SEvet_Recv_EnterScene,
            SEvet_Recv_EnterScene_ChangeLine,
            //新增跨服传闻时候次数增加的事件
            SEvet_Kuafu_CTCountHaveChange,
            /// <summary>
            /// Sentinel used by SceneEvent.Count; new members must go above it to be counted.
            /// </summary>
            Count,
        }
    }
    /// <summary>
    /// The event SendEvent builds for each transfer target. Its type is the target type, and
    /// preEvent points at the event that triggered it.
    /// </summary>
    public class TransferSceneEvent : SceneEvent
    {
        /// <summary>
        /// SendEvent passes the transfer event to MemPool.Inst.Delete right after dispatch, so
        /// handlers should read preEvent during the call and not keep either reference.
        /// </summary>
        public SceneEvent preEvent;
        public TransferSceneEvent(Type aType) : base(aType) { }
        public TransferSceneEvent() { }

    }

    /// <summary>
    /// Static event bus. Handlers are keyed by event type and combined as multicast delegates.
    /// Transfers map a source type to a set of further types that are raised whenever the source
    /// type is sent.
    /// </summary>
    class SceneEventManager
    {
        //用于页面响应事件
        static Dictionary<SceneEvent.Type, EventHandler> eventHandlers
            = new Dictionary<SceneEvent.Type, EventHandler>();
        //传递事件
        static Dictionary<SceneEvent.Type, HashSet<SceneEvent.Type>> eventTransfer
            = new Dictionary<SceneEvent.Type, HashSet<SceneEvent.Type>>();

        /// <summary>
        /// Installs the common transfers. Calling it twice adds no duplicates, because the targets
        /// are kept in HashSets.
        /// </summary>
        public static void Init()
        {
          AddEventCommonTransfer();
        }
        /// <summary>
        /// Clears handlers as well as transfers, so every page must register again and Init must
        /// run again before transfers work.
        /// </summary>
        public static void Release()
        {
            eventHandlers.Clear();
            eventTransfer.Clear();
        }
        /// <summary>
        /// Creates a null entry first so the += that follows combines with null and yields just
        /// this handler. Registering the same handler twice makes it run twice per event.
        /// </summary>
        public static void Register(SceneEvent.Type type, EventHandler handler)
        {
            if (!eventHandlers.ContainsKey(type))
            {
                eventHandlers[type] = null;
            }
            eventHandlers[type] += handler;
        }

        /// <summary>
        /// Warns and returns for a type that never had a Register call. Removing the last handler
        /// leaves a null entry, which SendEvent checks for.
        /// </summary>
        public static void UnRegister(SceneEvent.Type type, EventHandler handler)
        {
            if (!eventHandlers.ContainsKey(type))
            {
                LogFact.Inst().LogWarning("error! SceneEventManager UnRegister Error:" + type);
                return;
            }
            eventHandlers[type] -= handler;
        }

        /// <summary>
        /// Runs dispatch synchronously and in order: direct handlers first, then each transfer.
        /// Example: sending SEvt_UI_Page_Open runs the page-open handlers, then sends a
        /// TransferSceneEvent typed SEvt_Quit_Loading_Bar whose preEvent is the original event.
        /// </summary>
        public static void SendEvent(SceneEvent sceneEvent)
        {

            // The null check covers types whose handlers were all removed by UnRegister.
            if (eventHandlers.ContainsKey(sceneEvent.type) &&
                eventHandlers[sceneEvent.type] != null)
            {
                // Invokes the multicast delegate. An exception in one handler stops the later
                // handlers and all transfers for this event.
                eventHandlers[sceneEvent.type](sceneEvent);
            }
            if (eventTransfer.ContainsKey(sceneEvent.type))
            {
                // Each transfer goes through SendEvent again, so the transfer type's own handlers
                // and its own transfers run too.
                foreach (var transferType in eventTransfer[sceneEvent.type])
                {
                    // Takes a transfer event from the pool for each target rather than reusing the
                    // original, so the original keeps its type.
                    TransferSceneEvent transferEvent = MemPool.Inst.New<TransferSceneEvent>();
                    transferEvent.type = transferType;
                    transferEvent.preEvent = sceneEvent;
                    SendEvent(transferEvent);
                    // Passed to the pool by ref as soon as the nested dispatch returns, before the
                    // next target is handled.
                    MemPool.Inst.Delete(ref transferEvent);
                }
            }
        }
        /// <summary>
        /// Every handler receives the base SceneEvent and must cast it to the subclass that matches
        /// the type it registered for.
        /// </summary>
        public delegate void EventHandler(SceneEvent sceneEvent);


        /// <summary>
        /// Adds transferType under each source type, creating the set on first use. A pair that is
        /// already present is ignored by the HashSet.
        /// </summary>
        public static void AddEventTransfer(List<SceneEvent.Type> preTypes, SceneEvent.Type transferType)
        {
            foreach(SceneEvent.Type type in preTypes)
            {
                if(!eventTransfer.ContainsKey(type))
                {
                    eventTransfer.Add(type, new HashSet<SceneEvent.Type>());
                }
                HashSet<SceneEvent.Type> eventTypes = eventTransfer[type];
                eventTypes.Add(transferType);
            }      
        }
        /// <summary>
        /// Maps the joystick, skill-request, skill-press, page-open, main-role-attacked and
        /// task-button types to SEvt_Quit_Loading_Bar, so any of these inputs also raises that
        /// event.
        /// </summary>
        static void AddEventCommonTransfer()
        {
            List<SceneEvent.Type> preTypes = new List<SceneEvent.Type>();
            preTypes.Add(SceneEvent.Type.Battle_SceneToLogic_JoyStick);
            preTypes.Add(SceneEvent.Type.Battle_SceneToLogic_HerosSkillRequest);
            preTypes.Add(SceneEvent.Type.SceneEvent_Battle_SceneToLogic_HerosSkillPressRequest);
            preTypes.Add(SceneEvent.Type.SEvt_UI_Page_Open);
            preTypes.Add(SceneEvent.Type.SEvt_MMO_MainRole_Be_Attack);
            preTypes.Add(SceneEvent.Type.SEvt_Task_Btn_Click);
            AddEventTransfer(preTypes, SceneEvent.Type.SEvt_Quit_Loading_Bar);
        }                
    }
}

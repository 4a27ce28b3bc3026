/*
 * Runs scene changes and battle set-up as one persistent singleton component. NewScene builds it
 * once, and Init creates the engine, view, network, loading and other sub-managers under it.
 * Update advances the scene clock, and while `working` is set it drives every sub-manager through
 * the pre, main and late phases. Each scene-change request records a target scene id, sends a
 * leave message and stores a single callback; OnSCLeaveScene then moves the scene ids along and
 * runs that callback, usually a stage change. The Prepare methods build `m_roomData` and set the
 * scene and battle types, and the Pre/Preload methods queue the models, effects, animations and UI
 * assets that room needs.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Battle;
using Battle.Engine;
using Battle.Engine.InputData;
using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
using LitJson;
using PacketHandler = CysaVel.Ipacket.PacketHandler;

/// <summary>
/// Most members are public fields that the sub-managers and stage code read and write directly. The
/// three scene ids, `m_leaveSceneCB` and `m_roomData` are the shared state that links the request,
/// leave and prepare steps.
/// </summary>
public class SceneManager : MonoBehaviour
{
    #region static & singleton
    public static bool NpcFromServer = false;
    /// <summary>
    /// A fixed step of 0.033 seconds, about 30 steps per second. The per-frame update in this class
    /// uses the variable `deltaTime` instead.
    /// </summary>
    public const float DELTA_TIME = 0.033f;
    public static SceneManager Instance;
    /// <summary>
    /// A bit mask with only the bit of the "MoveArea" layer set, in the form Unity raycast layer
    /// masks take. If that layer is index 8, the mask is 1 &lt;&lt; 8 = 256. It is computed once,
    /// when the class is first touched. If the layer is missing, NameToLayer returns -1, and C#
    /// masks the shift count, so the result is 1 &lt;&lt; 31, int.MinValue.
    /// </summary>
    public static int moveLayer = 1 << UnityEngine.LayerMask.NameToLayer("MoveArea");

    /// <summary>
    /// Creates the singleton at most once; any later call returns at once. DontDestroyOnLoad keeps
    /// the object, and every child Init parents under it, alive across Unity scene loads. Instance
    /// is assigned before Init runs, so any code reached from Init that reads SceneManager.Instance
    /// already finds this object.
    /// </summary>
    public static void NewScene()
    {
        if (null != Instance)
        {
            return;
        }
        GameObject obj = new GameObject("SceneManager");
        DontDestroyOnLoad(obj);
        Instance = obj.AddComponent<SceneManager>();
        Instance.Init();
    }
    #endregion

    #region runtime
    /// <summary>
    /// Ticked at the end of every Update, even while `working` is false. This is why Init starts it
    /// at once and does not wait for StarRunning.
    /// </summary>
    public Battle.Engine.TimeEventManager sceneTimeEventManger;
    /// <summary>
    /// The engine and view are created once in Init and never replaced. Every Prepare method builds
    /// its room through `m_battleEngine`.
    /// </summary>
    public EngineManager m_battleEngine;
    public ViewManager m_battleView;
    public SceneNetReceiveManager m_netReceiveManger;
    public GrowDataManager m_growDataManager;
    public EngineCopyExeUnitManager copyExeUnitManager;
    public GuideExeUnitManager guideExeUnitManager;
    public BattleFinishManager m_battleFinishManager;
    public SceneLoadASyncManager sceneLoadAsyncManager;
    public SceneConfigData sceneConfigData;
    public SceneAreaManager sceneAreaManager;
    public ChampionsPlaybackManager championsPlaybackManager;
    /// <summary>
    /// Chosen by the Prepare methods. Only MMO switches the time properties below to the scene
    /// clock; PVE and NONE read Unity's Time.
    /// </summary>
    public CysaVel.SceneType sceneType = CysaVel.SceneType.NONE;
    public DictBattleTypeEnum battleType;
    /// <summary>
    /// The three ids move in step. Say the current scene is 3 and RequestChangeMmoScene(5) is
    /// called: the target becomes 5. OnSCLeaveScene then sets previous to 3 and current to 0, and
    /// OnScEnterScene sets current to 5 and target to 0.
    /// </summary>
    public int m_preMmoSceneId = 0;
    public int m_curMmoSceneId = 0;
    public int m_tarMmoSceneId = 0;
    /// <summary>
    /// Holds a single pending action. Each Request method overwrites it, and OnSCLeaveScene runs it
    /// at most once and then clears it.
    /// </summary>
    private CysaVel.Void_Void m_leaveSceneCB;
    /// <summary>
    /// Filled by whichever Prepare method ran last. The preload methods and GetCurMmoSceneData read
    /// it without a null check, so a Prepare call must come first.
    /// </summary>
    public InstRoomData m_roomData;
    private TransGateHandler m_trans_gate_handler;
    public TransGateHandler transGateHandler { get { return m_trans_gate_handler; } }
    /// <summary>
    /// Counts OrderUpdate calls since the last StarRunning or Release, both of which reset it to 0.
    /// </summary>
    public int ExcuteCount { get; protected set; } 


    /// <summary>
    /// False after Init and after Release, true after StarRunning. It gates the three Order phases
    /// in Update, but not the scene clock or the time events.
    /// </summary>
    public bool working;
    public bool IsMainPlayerInBattling = false;
    /// <summary>
    /// Both timers get the same deltaTime each OrderUpdate and are zeroed together. At 0.033
    /// seconds per frame, both read about 0.99 after 30 frames.
    /// </summary>
    public float currentTimer = 0;
    public float realTimer = 0;
    /// <summary>
    /// True only in MMO scenes when forceUseUnityTime is off. Every time property below branches on
    /// it.
    /// </summary>
    public bool useUtcTime
    {
        get
        {
            return sceneType == CysaVel.SceneType.MMO && !forceUseUnityTime;
        }
    }

    /// <summary>
    /// When set, MMO scenes also read Unity's Time instead of the scene clock.
    /// </summary>
    public bool forceUseUnityTime = false;
    /// <summary>
    /// Scene time in seconds. It comes from SceneTimeManager in MMO scenes and from Time.time
    /// everywhere else.
    /// </summary>
    public float time
    {
        get
        {
            if (useUtcTime)
                return sceneTime.time;
            return Time.time;
        }
    }
    public float realtimeSinceStartup
    {
        get
        {
            if (useUtcTime)
                return sceneTime.realtimeSinceStartup;
            return Time.realtimeSinceStartup;
        }
    }
    /// <summary>
    /// The frame step that every sub-manager receives. In MMO scenes it comes from the scene clock,
    /// so it can differ from Unity's Time.deltaTime.
    /// </summary>
    public float deltaTime
    {
        get
        {
            if (useUtcTime)
                return sceneTime.deltaTime;
            return Time.deltaTime;
        }
    }
    /// <summary>
    /// Always read from the scene clock, whatever the scene type. The clock exists only after Init,
    /// so this throws if read earlier.
    /// </summary>
    public long FrameStartServerUtcTime
    {
        get
        {
            return sceneTime.FrameStartServerUtcTime;
        }
    }

    /// <summary>
    /// Created in Init. Update checks it for null because Update can run before Init has set it.
    /// </summary>
    SceneTimeManager sceneTime = null;

    /// <summary>
    /// Moves the timers forward, then steps the sub-managers in a fixed order: engine before view,
    /// then copy units, battle finish, playback and async loading. Each one reads the same
    /// deltaTime property.
    /// </summary>
    public void OrderUpdate()
    {
        realTimer += deltaTime;
        currentTimer += deltaTime;

        ExcuteCount++;

        m_battleEngine.OrderUpdate(deltaTime);
        m_battleView.OrderUpdate(deltaTime);
        copyExeUnitManager.OrderUpdate(deltaTime);
        m_battleFinishManager.OrderUpdate(deltaTime);
        championsPlaybackManager.OrderUpdate(deltaTime);
        sceneLoadAsyncManager.OrderUpdate(deltaTime);
        // Audio is stepped with Unity's own Time.deltaTime, even in MMO scenes where the others
        // use the scene clock.
        AudioManager.Inst.OrderUpdate(Time.deltaTime);
    }

    /// <summary>
    /// Only the view has a pre-update step. It runs before the engine's OrderUpdate in the same
    /// frame.
    /// </summary>
    public void OrderPreUpdate()
    {
        m_battleView.OrderPreUpdate(deltaTime);
    }

    public void OrderLateUpdate()
    {
    }

    /// <summary>
    /// The scene clock is advanced first, so the deltaTime read by the phases and the time-event
    /// manager already reflects this frame. Time events run after the phases and keep running while
    /// `working` is false.
    /// </summary>
    public void Update()
    {
        if (sceneTime != null)
            sceneTime.OrderUpdate();

        if (working)
        {
            OrderPreUpdate();

            OrderUpdate();

            OrderLateUpdate();
        }
        if (sceneTimeEventManger != null)
        {
            sceneTimeEventManger.OrderUpdate(deltaTime);
        }
    }

    /// <summary>
    /// Builds each component sub-manager on its own new GameObject, parented under this object at
    /// local zero. That puts it under the DontDestroyOnLoad root. Most receive `this` through
    /// Init(this); BattleFinishManager and SceneConfigData take no argument.
    /// </summary>
    protected void Init()
    {
        m_battleEngine = new GameObject("EngineManager").AddComponent<EngineManager>();
        m_battleEngine.transform.parent = transform;
        m_battleEngine.transform.localPosition = Vector3.zero;
        m_battleEngine.Init(this);

        m_battleView = new GameObject("ViewManager").AddComponent<ViewManager>();
        m_battleView.transform.parent = transform;
        m_battleView.transform.localPosition = Vector3.zero;
        m_battleView.Init(this);

        m_netReceiveManger = new GameObject("SceneNetReceiveManager").AddComponent<SceneNetReceiveManager>();
        m_netReceiveManger.transform.parent = transform;
        m_netReceiveManger.transform.localPosition = Vector3.zero;
        m_netReceiveManger.Init(this);

        // A plain object, not a component. It gets no GameObject and is not stepped by
        // OrderUpdate.
        m_growDataManager = new GrowDataManager();

        copyExeUnitManager = new GameObject("EngineExeUnitManager").AddComponent<EngineCopyExeUnitManager>();
        copyExeUnitManager.transform.parent = transform;
        copyExeUnitManager.transform.localPosition = Vector3.zero;
        copyExeUnitManager.Init(this);
        guideExeUnitManager = new GameObject("GuideExeUnitManager").AddComponent<GuideExeUnitManager>();
        guideExeUnitManager.transform.parent = transform;
        guideExeUnitManager.transform.localPosition = Vector3.zero;
        guideExeUnitManager.Init(this);

        sceneLoadAsyncManager = new GameObject("SceneLoadASyncManager").AddComponent<SceneLoadASyncManager>();
        sceneLoadAsyncManager.transform.parent = transform;
        sceneLoadAsyncManager.transform.localPosition = Vector3.zero;
        sceneLoadAsyncManager.Init(this);

        sceneAreaManager = new GameObject("SceneAreaManager").AddComponent<SceneAreaManager>();
        sceneAreaManager.transform.parent = transform;
        sceneAreaManager.transform.localPosition = Vector3.zero;
        sceneAreaManager.Init(this);

        championsPlaybackManager = new GameObject("ChampionsPlaybackManager").AddComponent<ChampionsPlaybackManager>();
        championsPlaybackManager.transform.parent = transform;
        championsPlaybackManager.transform.localPosition = Vector3.zero;
        championsPlaybackManager.Init(this);

        // Started here rather than in StarRunning, because Update ticks it whenever it is
        // non-null.
        sceneTimeEventManger = new Battle.Engine.TimeEventManager();
        sceneTimeEventManger.Start();

        sceneTime = new SceneTimeManager();

        m_battleFinishManager = new GameObject("BattleFinishManager").AddComponent<BattleFinishManager>();
        m_battleFinishManager.transform.parent = transform;
        m_battleFinishManager.transform.localPosition = Vector3.zero;
        m_battleFinishManager.Init();

        sceneConfigData = new GameObject("SceneConfigData").AddComponent<SceneConfigData>();
        sceneConfigData.transform.parent = transform;
        sceneConfigData.transform.localPosition = Vector3.zero;
        sceneConfigData.Init();

        // No field keeps this component. It lives only as a child object under the manager.
        CamOcclutionChecker checker = new GameObject("camOC").AddComponent<CamOcclutionChecker>();
        checker.transform.parent = transform;
        checker.transform.localPosition = Vector3.zero;

        m_trans_gate_handler = new TransGateHandler();

        // Init leaves the manager idle; nothing runs per frame until StarRunning sets `working`.
        working = false;
    }

    /// <summary>
    /// Resets the timers, the frame count and the battling flag, then starts the sub-managers, the
    /// camera manager and the view's Loading state. `working` is set last, so the first OrderUpdate
    /// comes on the next Update, after everything has started.
    /// </summary>
    public void StarRunning()
    {
        currentTimer = 0;
        realTimer = 0;
        ExcuteCount = 0;
        IsMainPlayerInBattling = false;
        copyExeUnitManager.StartRunning();
        m_battleEngine.StartRunning();
        m_battleView.StartRunning();
        m_growDataManager.StartRunning();
        m_netReceiveManger.StartRunning();
        sceneAreaManager.StartRunning();
        guideExeUnitManager.StartRunning();
        sceneConfigData.StartRunning();
        sceneLoadAsyncManager.StartRunning();

        CysaVel.SceneCameraMgr.Instance.Start();
        // The view state machine enters Loading at every start, whatever kind of scene is
        // starting.
        m_battleView.fsmController.SwitchState(ViewState.Loading);

        working = true;
    }

    /// <summary>
    /// Stops per-frame work first by clearing `working`, then releases the sub-managers, the camera
    /// manager, the engine and the view. The child GameObjects are not destroyed, so a later
    /// StarRunning reuses them. The engine log file opened by the Prepare methods is closed here.
    /// </summary>
    public void Release()
    {
        E_Debug.CloseLogFile();

        working = false;
        currentTimer = 0;
        realTimer = 0;
        ExcuteCount = 0;
        IsMainPlayerInBattling = false;
        guideExeUnitManager.Release();
        sceneAreaManager.Release();
        m_netReceiveManger.Release();
        m_growDataManager.Release();
        copyExeUnitManager.Release();
        m_battleFinishManager.Release();
        sceneLoadAsyncManager.Release();
        championsPlaybackManager.Release();

        CysaVel.SceneCameraMgr.Instance.Release();
        m_battleEngine.Release();
        m_battleView.Release();
    }

    /// <summary>
    /// Sets only the target id. Previous and current are left alone until the next leave or enter
    /// step.
    /// </summary>
    public void SetLastSceneId(int sceneId)
    {
        m_tarMmoSceneId = sceneId;
    }

    /// <summary>
    /// Sends no leave message and sets no callback; it only asks the stage manager for the MMO
    /// battle stage.
    /// </summary>
    public void RequestFirstEnterMmoScene()
    {
        // 玩家第一次进主城, 请求mmo战斗
        StageMgr.Inst().ChangeStage(EStageType.eStageMMoBattle);
    }
    public long m_deadTime = 0;
    public bool m_isDead = false;
    /// <summary>
    /// Stores a death timestamp and a flag for other code to read. Nothing in this class reads
    /// them.
    /// </summary>
    public void GetPlayerIsDead(long time, bool dead)
    {
        m_deadTime = time;
        m_isDead = dead;
    }
    /// <summary>
    /// A one-shot line id. SendCSEnterRoom puts it into the enter message when it is non-zero and
    /// then resets it to 0.
    /// </summary>
    public int yewaiBossLine = 0;//改行用来判断是否是野外boss，协议的问题
    /// <summary>
    /// 请求切换场景 tarMmoSceneId 是 要到达的场景
    /// </summary>
    /// <param name="tarMmoSceneId">要到达的场景</param>
    public void RequestChangeMmoScene(int tarMmoSceneId,  
        CSLeaveScene.LeaveReason reason = CSLeaveScene.LeaveReason.TRANSFER_DIRECT , int yewaibossline = 0)
    {
        // 场景ID 要在 SCEnterScene 之后 设置
        m_tarMmoSceneId = tarMmoSceneId;
        // Set before the leave message goes out, so a later SendCSEnterRoom can use it.
        yewaiBossLine = yewaibossline;
        // Unlike most other requests, the leave message carries the real target id here rather
        // than -1.
        SendCSLeaveScene(reason,m_tarMmoSceneId);
        // The lambda captures the `tarMmoSceneId` parameter, not the field. The gate transfer
        // therefore uses this call's value even if the field changes before the callback runs.
        m_leaveSceneCB = () =>
        {
            transGateHandler.BeginTransferGate(tarMmoSceneId);
        };
    }

    /// <summary>
    /// The handle type is set on the response handler's static field before sending, so the reply
    /// is processed as a scene change. Example: after RequestChangeMmoScene(7, reason, 3), this
    /// call sends scene 7 with lineId 3 and then clears yewaiBossLine. A second call would leave
    /// lineId unset.
    /// </summary>
    public void SendCSEnterRoom(int target_sceneID)
    {
        if (Debug.logger.logEnabled) LogFact.Inst().LogWarning("send CSEnterScene:" + target_sceneID);

        SCEnterSceneHandler.m_handle_type = ENTER_SCENE_TYPE.CHANGE_SCENE;
        CSEnterScene msg = new CSEnterScene();
        if (yewaiBossLine != 0)
        {
            msg.lineId = yewaiBossLine;
            yewaiBossLine = 0;
        }

        // The target scene id goes into `sceneType`, and the enter reply is expected under the
        // SCEnterScene opcode.
        msg.sceneType = target_sceneID;
        MainSocketController.Instance.Send(
            OpDefine.CSEnterScene,
            msg,
            OpDefine.SCEnterScene, null, true);
    }

    /// <summary>
    /// 请求返回主城重生
    /// </summary>
    public void RequestRebornToTown()
    {
        // A fixed target id of 100, the same value the country-war leave and the dragon-treasure
        // leave use.
        m_tarMmoSceneId = 100;
        SendCSLeaveScene(CSLeaveScene.LeaveReason.MAINTOWN_REBORN, m_tarMmoSceneId);
        m_leaveSceneCB = () =>
            {
                CysaVel.StageMgr.Inst().ChangeStage(CysaVel.EStageType.eStageMMoBattle);
            };
    }

    /// <summary>
    /// 回到主城
    /// </summary>
    public void BackToMmoScene()
    {
        // 注意 这里的场景切换 不用发协议 发协议反而会导致 切换了目标场景后 把角色又弹出来
        m_tarMmoSceneId = m_preMmoSceneId;
        // m_preMmoSceneId was set by the last OnSCLeaveScene, so this returns to the scene left
        // last, without any leave or enter message.
        StageMgr.Inst().ChangeStage(EStageType.eStageMMoBattle);
    }
    /// <summary>
    /// 切换分线
    /// </summary>
    /// <param name="lineId"></param>
    public void RequestChangeLine(int lineId ,bool isfindboss = false)
    {
        // The target is the current scene, so only the line changes. The leave message also
        // carries this scene id.
        m_tarMmoSceneId = m_curMmoSceneId;
        SendCSLeaveScene(CSLeaveScene.LeaveReason.CHANGE_LINE, m_tarMmoSceneId);
        // Nothing changes stage here. Once the leave is handled, a new enter message is sent for
        // the same scene with the requested line, and the handler is marked CHANGE_LINE so it
        // treats the reply as a line switch.
        m_leaveSceneCB = () =>
        {
            SCEnterSceneHandler.m_handle_type = ENTER_SCENE_TYPE.CHANGE_LINE;
            CSEnterScene msg = new CSEnterScene();
            msg.sceneType = m_tarMmoSceneId;
            msg.lineId = lineId;
            MainSocketController.Instance.Send(
                OpDefine.CSEnterScene,
                msg,
                OpDefine.SCEnterScene, null, true);
            
        };
    }
    #endregion

    #region 组队副本

    /// <summary>
    /// Stored when leaving for a team dungeon, so Reconnect_TeamFuben can resend the begin request
    /// with the same team.
    /// </summary>
    public long currentTeamID { get; private set; }

    /// <summary>
    /// 请求进入组队副本
    /// </summary>
    /// <param name="teamId"></param>
    /// <param name="sceneID"></param>
    /// <param name="battleType"></param>
    public void RequestLeaveMmoSceneForTeamFuben(long teamId, int sceneID, DictBattleTypeEnum battleType = DictBattleTypeEnum.TeamFuben)
    {
        m_tarMmoSceneId = sceneID;
        currentTeamID = teamId;
        // The leave message carries -1 as target, while the real dungeon id stays in
        // m_tarMmoSceneId for PrepareTeamFubenData to read.
        SendCSLeaveScene(CSLeaveScene.LeaveReason.FUBEN_FIGHT, -1);

        m_leaveSceneCB = () =>
        {
            // Backs up the UI page stack and resets the wave state before the stage changes, so
            // the dungeon starts from a clean wave count.
            CysaVel.UI.UIPageManager.Instance.BackUpStack();
            TeamFubenWaveManager.Instance.Reset();

            // `battleType` here is the method parameter captured by the lambda, not the field of
            // the same name. Any value other than UnionFuben falls through to the team-dungeon
            // stage.
            switch (battleType)
            {
                case DictBattleTypeEnum.TeamFuben:
                    StageMgr.Inst().ChangeStage(CysaVel.EStageType.eStageTeamFuben);
                    break;
                case DictBattleTypeEnum.UnionFuben:
                    StageMgr.Inst().ChangeStage(CysaVel.EStageType.eStageUnionFuben);
                    break;
                default:
                    StageMgr.Inst().ChangeStage(CysaVel.EStageType.eStageTeamFuben);
                    break;
            }
        };
    }

    /// <summary>
    /// 发送组队副本请求
    /// </summary>
    /// <param name="teamId"></param>
    public void SendCSTeamFubenBegin(long teamId)
    {
        // Logging runs only while Unity's logger is enabled.
        if (Debug.logger.logEnabled) LogFact.Inst().LogWarning("send CSEnterTeamFuben:" + teamId);
        CSTeamFubenBegin csmsg = new CSTeamFubenBegin();
        csmsg.teamId = teamId;
        MainSocketController.Instance.Send(
            OpDefine.CSTeamFubenBegin,
            csmsg,
            OpDefine.SCTeamFubenBegin, null, true);
    }

    /// <summary>
    /// 请求离开组队副本
    /// </summary>
    public void RequestLeaveTeamFuben(bool sendLeaveMsg = true)
    {
        // The return target is the scene left when the dungeon was entered.
        m_tarMmoSceneId = m_preMmoSceneId;
        // The error path passes false: it sends no leave message and calls OnSCLeaveScene itself
        // right after.
        if (sendLeaveMsg)
        {
            CSLeaveTeamFuben csmsg = new CSLeaveTeamFuben();
            MainSocketController.Instance.Send(
                OpDefine.CSLeaveTeamFuben,
                csmsg,
                OpDefine.SCLeaveTeamFuben, null, true, false);
        }

        m_leaveSceneCB = () =>
             {
                 StageMgr.Inst().ChangeStage(EStageType.eStageMMoBattle);
             };
    }


    /// <summary>
    /// 组队副本重新开始
    /// </summary>
    public void Reconnect_TeamFuben()
    {
        // Resends the begin request with the team id stored by RequestLeaveMmoSceneForTeamFuben.
        // It is 0 if that request never ran.
        SendCSTeamFubenBegin(currentTeamID);
    }

    /// <summary>
    /// 组队副本错误
    /// </summary>
    /// <param name="emsg"></param>
    public void ErrorHandle_TeamCopy(ErrorMessage emsg)
    {
        // Shows one-button dialog with the server's error text. Confirming queues the
        // return-to-MMO callback without a leave message and runs OnSCLeaveScene locally, so the
        // stage changes without waiting for a server reply.
        MonoInstance<TipsMananger>.Instance.CreatOneButtonBox(
           LanguageManager.Instance.GetText("SetUp", "return"), emsg.msg,
           LanguageManager.Instance.GetText("common", "notice"), (ok) =>
           {
               RequestLeaveTeamFuben(false);
               OnSCLeaveScene();

           });
    }

    #endregion

    #region 国战
    /// <summary>
    /// 请求进入地宫战场
    /// </summary>
    public void RequestCountryBattle()
    {
        // Entry takes two steps. A server check runs first, and only an allowed result leads to
        // OnRequestCountryBattle, which leaves the current scene.
        CheckEnterCountryBattle(new PacketHandler(OnCheckEnterCountryBattle));
    }

    void OnRequestCountryBattle()
    {
        // A fixed target id of 200. The leave message again carries -1.
        m_tarMmoSceneId = 200;
        SendCSLeaveScene(CSLeaveScene.LeaveReason.COUNTRY_BATTLE, -1);

        m_leaveSceneCB = () =>
            {
                StageMgr.Inst().ChangeStage(EStageType.eStageCountryBattle);
            };
    }


    /// <summary>
    /// 发送点取地宫战场请求
    /// </summary>
    public void SendCsEnterCountryMsg()
    {
        // Sends the enter request with no fields set.
        if (Debug.logger.logEnabled) LogFact.Inst().LogWarning("send CSEnterCountryWar");
        CSEnterCountryWar msg = new CSEnterCountryWar();

        MainSocketController.Instance.Send(
            OpDefine.CSEnterCountryWar,
            msg,
            OpDefine.SCEnterCountryWar, null, true);
    }

    /// <summary>
    /// 请求离开地宫战场
    /// </summary>
    public void RequestLeaveCountryBttle(bool sendLeaveMsg = true)
    {
        // The war manager is told about the leave before any message is sent, whether or not
        // sendLeaveMsg is set.
        CysaVel.GuoZhanMgr.Inst.OnLeaveBattle();
        if (Debug.logger.logEnabled) LogFact.Inst().LogWarning("send CSLeaveCountryWar");
        m_tarMmoSceneId = 100;
        if (sendLeaveMsg)
        {
            CSLeaveCountryWar msg = new CSLeaveCountryWar();
            MainSocketController.Instance.Send(
                OpDefine.CSLeaveCountryWar,
                msg,
                OpDefine.SCLeaveCountryWar, null, true, false);
        }

        m_leaveSceneCB = () =>
            {
                CysaVel.StageMgr.Inst().ChangeStage(CysaVel.EStageType.eStageMMoBattle);
            };
    }


    /// <summary>
    /// 发送进入国战前检查
    /// </summary>
    public void CheckEnterCountryBattle(PacketHandler excuteEnent)
    {
        // A NetCustom entry is registered under the response opcode before sending, so the
        // response callback can look it up and remove it. The handler passed in decides what
        // happens next: first entry or reconnect.
        CSCheckEnterCountryWar msg = new CSCheckEnterCountryWar();

        {//自定义的协议 SCCheckEnterCountryWarHandler
            NetCustom netCustom = new NetCustom();
            SocketNetCustomDic.Instance.AddData(OpDefine.SCCheckEnterCountryWar, netCustom);
        }

        MainSocketController.Instance.Send(
            OpDefine.CSCheckEnterCountryWar,
            msg,
            OpDefine.SCCheckEnterCountryWar, excuteEnent, true);
    }

    /// <summary>
    /// The custom entry is removed even when `success` is false; the fetched value itself is not
    /// used. Only enterResult 0 with success moves on to leaving the scene; any other result is
    /// dropped without notice. The return is SUCCESS_CODE in every case.
    /// </summary>
    public uint OnCheckEnterCountryBattle(object ipacket, bool success)
    {
        NetCustom netCustom = SocketNetCustomDic.Instance.GetDataAndRemove(OpDefine.SCCheckEnterCountryWar);
        SCCheckEnterCountryWar msg = (SCCheckEnterCountryWar)ipacket;
        if (success)
        {
            // Zero is the only enter result accepted.
            if (0 == msg.enterResult)//可以进入
            {
                OnRequestCountryBattle();
            }
        }
        return LogicCommon.SUCCESS_CODE;
    }

    /// <summary>
    /// 国战重新连接
    /// </summary>
    public void Reconnect_CountryBattle()
    {
        // 不能直接发送 开始战斗进入地宫的协议。要先验证服务器中各种条件是否满足进入地宫
        CheckEnterCountryBattle(new PacketHandler(OnReconnect_CheckEnterCountryBattle));
    }


    /// <summary>
    /// 国战重新连接检查结果
    /// </summary>
    public uint OnReconnect_CheckEnterCountryBattle(object ipacket, bool success)
    {
        // On reconnect, the player is already meant to be in the war scene, so an allowed result
        // sends the enter message directly and skips the leave step. Failures are only logged.
        SCCheckEnterCountryWar msg = (SCCheckEnterCountryWar)ipacket;

        if (success)
        {
            if (0 == msg.enterResult)
            {
                SendCsEnterCountryMsg();
            }
            else
            {
                CysaVel.LogFact.Inst().LogError("server bug! OnReconnect_CheckEnterCountryBattle run failed! enterResult=" + msg.enterResult);
            }
        }
        else
        {
            CysaVel.LogFact.Inst().LogError("server bug! OnReconnect_CheckEnterCountryBattle run failed! success=false!");
        }
        return LogicCommon.SUCCESS_CODE;
    }

    /// <summary>
    /// 地宫战场错误
    /// </summary>
    /// <param name="emsg"></param>
    public void ErrorHandle_CountryBattle(ErrorMessage emsg)
    {
        // The same dialog pattern as the team-dungeon error: leave the country war locally without
        // a message, then run the leave callback at once.
        MonoInstance<TipsMananger>.Instance.CreatOneButtonBox(
           LanguageManager.Instance.GetText("SetUp", "return"), emsg.msg,
           LanguageManager.Instance.GetText("common", "notice"), (ok) =>
           {
               RequestLeaveCountryBttle(false);
               OnSCLeaveScene();
           });
    }
    #endregion

    #region 龙瞳秘境

    /// <summary>
    /// 发送进入龙瞳秘境请求
    /// </summary>
    public void SendCsEnterDragonTreasureMsg()
    {
        // Scene and line are read from static fields of the check handler, so this is meaningful
        // only after a check reply has filled them.
        if (Debug.logger.logEnabled) LogFact.Inst().LogWarning("send CSEnterDragonTreasureScene");
        CSEnterDragonTreasureScene msg = new CSEnterDragonTreasureScene();
        msg.sceneType = SCCheckEnterDragonTreasureSceneHandler.m_sceneType;
        msg.lineId = SCCheckEnterDragonTreasureSceneHandler.m_lineId;
        MainSocketController.Instance.Send(
            OpDefine.CSEnterDragonTreasureScene,
            msg,
            OpDefine.CSEnterDragonTreasureScene, null, true);
    }


    /// <summary>
    /// The origin is stored on a static before the check is sent, so OnCheckEnterDragonTreasure can
    /// branch on where the request came from.
    /// </summary>
    public void RequestDragonTreasureBattle(SCCheckEnterDragonTreasureSceneHandler.CheckEnterType type)
    {
        SCCheckEnterDragonTreasureSceneHandler.m_checkEnterType = type;
        CheckEnterDragonTreasure(new PacketHandler(OnCheckEnterDragonTreasure));
    }

    /// <summary>
    /// 发送进入龙瞳密境请求
    /// </summary>
    public void CheckEnterDragonTreasure(PacketHandler excuteEnent)
    {
        // Same pattern as the country-war check: register a NetCustom entry under the response
        // opcode, then send with the given response handler.
        CSCheckEnterDragonTreasureScene msg = new CSCheckEnterDragonTreasureScene();

        {//自定义的协议 SCCheckEnterDragonTreasureSceneHandler
            NetCustom netCustom = new NetCustom();
            SocketNetCustomDic.Instance.AddData(OpDefine.SCCheckEnterDragonTreasureScene, netCustom);
        }

        MainSocketController.Instance.Send(
            OpDefine.CSCheckEnterDragonTreasureScene,
            msg,
            OpDefine.SCCheckEnterDragonTreasureScene, excuteEnent, true);
    }

    /// <summary>
    /// The reply's scene becomes the target before canEnter is checked, so a refused request still
    /// overwrites m_tarMmoSceneId. Example: FROM_MMO with canEnter true leaves the MMO scene and
    /// queues the dragon-treasure stage. FROM_DRAGON_TREASURE with canEnter false and sceneType 100
    /// leaves dragon treasure. Other refusals fall back to the MMO stage or show the server's
    /// reason.
    /// </summary>
    public uint OnCheckEnterDragonTreasure(object ipacket, bool success)
    {
        NetCustom netCustom = SocketNetCustomDic.Instance.GetDataAndRemove(OpDefine.SCCheckEnterDragonTreasureScene);
        SCCheckEnterDragonTreasureScene msg = (SCCheckEnterDragonTreasureScene)ipacket;
        if (success)
        {
            SetLastSceneId(msg.sceneType);

            if (msg.canEnter)//可以进入
            {
                m_tarMmoSceneId = msg.sceneType;
                switch (SCCheckEnterDragonTreasureSceneHandler.m_checkEnterType)
                {
                    // Coming from login, no scene is being left, so the stage changes directly
                    // without a leave message.
                    case SCCheckEnterDragonTreasureSceneHandler.CheckEnterType.FROM_LOGIN:
                        StageMgr.Inst().ChangeStage(CysaVel.EStageType.eStageDragonTreasure);
                        break;
                    case SCCheckEnterDragonTreasureSceneHandler.CheckEnterType.FROM_MMO:
                        OnRequestDragonTreasure();
                        break;
                    // Moving to the next layer sends the dragon-treasure leave message instead of
                    // the generic scene leave.
                    case SCCheckEnterDragonTreasureSceneHandler.CheckEnterType.FROM_DRAGON_TREASURE:
                        OnRequestDragonTreasureNextLayer();
                        break;
                    case SCCheckEnterDragonTreasureSceneHandler.CheckEnterType.FROM_RECONNECT:
                        SendCsEnterDragonTreasureMsg();
                        break;
                }
            }
            else
            {
                switch (SCCheckEnterDragonTreasureSceneHandler.m_checkEnterType)
                {
                    case SCCheckEnterDragonTreasureSceneHandler.CheckEnterType.FROM_LOGIN:
                        // Instance is this same singleton. A refused login or reconnect falls back
                        // to entering the MMO stage.
                        Instance.RequestFirstEnterMmoScene();
                        break;
                    case SCCheckEnterDragonTreasureSceneHandler.CheckEnterType.FROM_MMO:
                        BoxManager.intance.CreatPopMsgBox(msg.reason);
                        break;
                    case SCCheckEnterDragonTreasureSceneHandler.CheckEnterType.FROM_DRAGON_TREASURE:
                        // Only a reply naming scene 100 triggers the leave. Other refused scene
                        // ids change nothing here.
                        if (msg.sceneType == 100)
                        {
                            RequstLeaveDragonTreasure();
                        }
                        break;
                    case SCCheckEnterDragonTreasureSceneHandler.CheckEnterType.FROM_RECONNECT:
                        Instance.RequestFirstEnterMmoScene();
                        break;
                }
            }
        }
        return LogicCommon.SUCCESS_CODE;

    }

    /// <summary>
    /// The generic leave message carries the dragon-treasure reason and target -1. The stage change
    /// waits for OnSCLeaveScene.
    /// </summary>
    void OnRequestDragonTreasure()
    {
        SendCSLeaveScene(CSLeaveScene.LeaveReason.DRAGIN_TREASURE, -1);

        m_leaveSceneCB = () =>
        {
            StageMgr.Inst().ChangeStage(CysaVel.EStageType.eStageDragonTreasure);
        };
    }

    /// <summary>
    /// Re-enters the same stage after the dungeon leave, so the next layer is built by a fresh
    /// stage change.
    /// </summary>
    void OnRequestDragonTreasureNextLayer()
    {
        SendLeaveDragonTreasure();

        m_leaveSceneCB = () =>
        {
            CysaVel.StageMgr.Inst().ChangeStage(CysaVel.EStageType.eStageDragonTreasure);
        };
    }

    /// <summary>
    /// The response opcode passed is the same as the request opcode.
    /// </summary>
    void SendLeaveDragonTreasure()
    {
        CSLeaveDragonTreasure csmsg = new CSLeaveDragonTreasure();
        MainSocketController.Instance.Send(OpDefine.CSLeaveDragonTreasure,
            csmsg,
            OpDefine.CSLeaveDragonTreasure,
            null,
            true);
    }

    /// <summary>
    /// Unlike the other requests, this one sets the target id inside the callback. It is set after
    /// OnSCLeaveScene has moved the ids and just before the MMO stage change reads it.
    /// </summary>
    public void RequstLeaveDragonTreasure()
    {
        SendLeaveDragonTreasure();
        //此处回城为前端发
        m_leaveSceneCB = () =>
        {
            m_tarMmoSceneId = 100;
            CysaVel.StageMgr.Inst().ChangeStage(CysaVel.EStageType.eStageMMoBattle);
        };
    }

    #endregion

    #region 血战

    /// <summary>
    /// The difficulty chosen for the blood battle. It is kept so SendCsEnterRexueMsg and
    /// Reconnect_BloodBattle can send it again.
    /// </summary>
    private int rexue_level;

    /// <summary>
    /// The level rides along with the check request in a NetCustom entry and comes back to
    /// OnCheckEnterRexueBattle through it.
    /// </summary>
    public void RequestRexueBattle(int level)
    {
        CheckEnterRexueBattle(level, new PacketHandler(OnCheckEnterRexueBattle));
    }
    /// <summary>
    /// Stores the level and targets the fixed scene id 500 before leaving. The blood-battle stage
    /// is queued for after the leave.
    /// </summary>
    public void DoRequestRexueBattle(int level)
    {
        rexue_level = level;

        m_tarMmoSceneId = 500;
        SendCSLeaveScene(CSLeaveScene.LeaveReason.BLOOD_BATTLE, -1);

        m_leaveSceneCB = () =>
        {
            StageMgr.Inst().ChangeStage(CysaVel.EStageType.eStageRexueBattle);
        };
    }


    /// <summary>
    /// 发送进入血战前检查
    /// </summary>
    /// <param name="level"></param>
    public void CheckEnterRexueBattle(int level, PacketHandler excuteEnent)
    {
        CSCheckEnterBloodBattle msg = new CSCheckEnterBloodBattle();
        NetCustom netCustom = new NetCustom();
        // The int is boxed in `customObj`. OnCheckEnterRexueBattle unboxes it with an int cast, so
        // only an int may be stored here.
        netCustom.customObj = level;
        SocketNetCustomDic.Instance.AddData(OpDefine.SCCheckEnterBloodBattle, netCustom);

        MainSocketController.Instance.Send(
            OpDefine.CSCheckEnterBloodBattle,
            msg,
            OpDefine.SCCheckEnterBloodBattle, excuteEnent, true);
    }

    /// <summary>
    /// The entry is removed and unboxed before `success` is checked. The level is used only when
    /// the check succeeds.
    /// </summary>
    public uint OnCheckEnterRexueBattle(object ipacket, bool success)
    {
        NetCustom netCustom = SocketNetCustomDic.Instance.GetDataAndRemove(OpDefine.SCCheckEnterBloodBattle);
        int level = (int)netCustom.customObj;
        if (success)
        {
            DoRequestRexueBattle(level);
        }
        return LogicCommon.SUCCESS_CODE;
    }

    /// <summary>
    /// 发送血战开始请求
    /// </summary>
    public void SendCsEnterRexueMsg()
    {
        if (Debug.logger.logEnabled) LogFact.Inst().LogWarning("send CSBloodBattleStart");

        CSBloodBattleStart msg = new CSBloodBattleStart();
        // Uses the level stored by DoRequestRexueBattle. It is 0 if no request ran since the
        // object was created.
        msg.difficulty = rexue_level;

        MainSocketController.Instance.Send(
                OpDefine.CSBloodBattleStart,
                msg,
                OpDefine.SCBloodBattleStart, null, true);
    }

    /// <summary>
    /// 请求离开血战战场
    /// </summary>
    public void RequestLeaveRexueBttle(bool sendLeaveMsg = true)
    {
        // Same leave pattern as the country war, but the return target is the previous scene
        // rather than the fixed id 100.
        CysaVel.GuoZhanMgr.Inst.OnLeaveBattle();
        if (Debug.logger.logEnabled) LogFact.Inst().LogWarning("send CSLeaveBloodBattle");
        m_tarMmoSceneId = m_preMmoSceneId;
        if (sendLeaveMsg)
        {
            CSLeaveBloodBattle csmsg = new CSLeaveBloodBattle();
            MainSocketController.Instance.Send(
                OpDefine.CSLeaveBloodBattle,
                csmsg,
                OpDefine.SCLeaveBloodBattle, null, true, false);
        }

        m_leaveSceneCB = () =>
        {
            CysaVel.StageMgr.Inst().ChangeStage(EStageType.eStageMMoBattle);
        };
    }

    /// <summary>
    /// Always sends the leave message, marked with the town-reborn reason, then returns to the
    /// previous scene through the MMO stage.
    /// </summary>
    public void RequsetTownRebornInBlood()
    {
        if (Debug.logger.logEnabled) LogFact.Inst().LogWarning("send CSLeaveBloodBattle");
        m_tarMmoSceneId = m_preMmoSceneId;
        CSLeaveBloodBattle csmsg = new CSLeaveBloodBattle();
        csmsg.leaveReason = (int)BloodLeaveReason.BLOOD_BATTLE_SEND_CS_TOWNREBORN;
        MainSocketController.Instance.Send(
            OpDefine.CSLeaveBloodBattle,
            csmsg,
            OpDefine.SCLeaveBloodBattle, null, true, false);

        m_leaveSceneCB = () =>
        {
            CysaVel.StageMgr.Inst().ChangeStage(EStageType.eStageMMoBattle);
        };
    }
    /// <summary>
    /// 血战重新连接
    /// </summary>
    public void Reconnect_BloodBattle()
    {
        // 不能直接发送 开始战斗的协议。要先验证服务器中各种条件是否满足进入血战
        CheckEnterRexueBattle(rexue_level, new PacketHandler(OnReconnect_CheckEnterBloodBattle));
      
    }

    /// <summary>
    /// The reply packet is not read. Success alone is enough to send the start message with the
    /// stored level.
    /// </summary>
    public uint OnReconnect_CheckEnterBloodBattle(object ipacket, bool success)
    {
        if (success)
        {
            SendCsEnterRexueMsg();
        }
        else
        {
            CysaVel.LogFact.Inst().LogError("server bug! OnReconnect_CheckEnterBloodBattle run failed! success==false!");
        }
        return LogicCommon.SUCCESS_CODE;
    }

    /// <summary>
    /// 血战错误
    /// </summary>
    /// <param name="emsg"></param>
    public void ErrorHandle_BloodBattle(ErrorMessage emsg)
    {
        // The same dialog pattern: leave locally without a message, then run the leave callback
        // right away.
        MonoInstance<TipsMananger>.Instance.CreatOneButtonBox(
            LanguageManager.Instance.GetText("SetUp", "return"), emsg.msg,
            LanguageManager.Instance.GetText("common", "notice"), 
            (ok) =>
            {
                Instance.RequestLeaveRexueBttle(false);
                OnSCLeaveScene();
            });
    }
    #endregion

    #region 切磋

    /// <summary>
    /// The duel scene id comes from the duel data manager. The leave message itself carries -1.
    /// </summary>
    public void RequestLeaveMmoSceneToQieCuo()
    {
        m_tarMmoSceneId = QieCuoDataManager.Instance.QieCuoSceneId;
        SendCSLeaveScene(CSLeaveScene.LeaveReason.QieCuo_Leave, -1);

        m_leaveSceneCB = () =>
             {
                 StageMgr.Inst().ChangeStage(EStageType.eStageQieCuo);
             };
    }


    /// <summary>
    /// 请求离开切磋返回主城
    /// </summary>
    public void RequestBackToMmoSceneFromQieCuo(bool sendLeaveMsg = true)
    {
        m_tarMmoSceneId = m_preMmoSceneId;

        // The callback is stored before either branch, because the else branch runs OnSCLeaveScene
        // at once and needs it in place.
        m_leaveSceneCB = () =>
        {
            StageMgr.Inst().ChangeStage(EStageType.eStageMMoBattle);
        };

        if (sendLeaveMsg)
        {
            // The duel manager sends its own leave message. The callback runs when OnSCLeaveScene
            // is later called.
            QieCuoDataManager.Instance.SendCSLeaveQieCuo();
        }
        else
        {
            Instance.OnSCLeaveScene();
        }
    }

    #endregion

    #region 世界Boss

    /// <summary>
    /// The target comes from the world-boss manager's scene id; the stage change waits for the
    /// leave.
    /// </summary>
    public void RequestLeaveMmoSceneToWorldBoss()
    {
        m_tarMmoSceneId = WorldBossManager.Instance.SceneId;
        SendCSLeaveScene(CSLeaveScene.LeaveReason.WORLDBOSS_BATTLE, -1);

        m_leaveSceneCB = () =>
            {
                StageMgr.Inst().ChangeStage(EStageType.eStageWorldBossBattle);
            };
    }


    public void SendCSEnterWorldBoss()
    {
        if (Debug.logger.logEnabled) LogFact.Inst().LogWarning("send CSEnterWorldBoss");
        CSEnterWorldBoss msg = new CSEnterWorldBoss();
        // The player's country type is sent with both the enter and the leave message.
        msg.countryType = (int)UserManager.Instance.CurPlayer.MyCountryInfo.CountryType;

        MainSocketController.Instance.Send(
            OpDefine.CSEnterWorldBoss,
            msg,
            OpDefine.SCEnterWorldBossScene, null, true);
    }


    public void RequestBackToMmoSceneFromWorldBoss(bool sendLeaveMsg = true)
    {
        m_tarMmoSceneId = m_preMmoSceneId;

        if (sendLeaveMsg)
        {
            CSLeaveWorldBoss msg = new CSLeaveWorldBoss();
            msg.countryType = (int)UserManager.Instance.CurPlayer.MyCountryInfo.CountryType;
            MainSocketController.Instance.Send(
                OpDefine.CSLeaveWorldBoss,
                msg,
                OpDefine.SCLeaveWorldBoss, null, true, false);
        }

        m_leaveSceneCB = () =>
            {
                StageMgr.Inst().ChangeStage(EStageType.eStageMMoBattle);
            };
    }

    /// <summary>
    /// 世界boss重新连接
    /// </summary>
    public void Reconnect_WorldBossBattle()
    {
        // The check goes through the world-boss manager, and its reply arrives at
        // OnReconnect_CheckEnterWorldBoss.
        WorldBossManager.Instance.SendIsCanEnterWorldBoss(new PacketHandler(OnReconnect_CheckEnterWorldBoss));
    }


    /// <summary>
    /// 世界boss重新连接检查结果
    /// </summary>
    public uint OnReconnect_CheckEnterWorldBoss(object ipacket, bool success)
    {
        // Allowed re-enters at once. Refused shows an "activity over" dialog whose confirm button
        // returns to the previous scene locally. A failed reply does nothing.
        if (success)
        {
            SCCheckWorldBossEnter scServerRecord = (SCCheckWorldBossEnter)ipacket;
            if (scServerRecord.canEneter)
            {
                SendCSEnterWorldBoss();
            }
            else
            {
                MonoInstance<TipsMananger>.Instance.CreatOneButtonBox(
                    LanguageManager.Instance.GetText("SetUp", "return"), LanguageManager.Instance.GetText("worldboss", "avtiveOver"),
                    LanguageManager.Instance.GetText("common", "notice"), (ok) =>
                    {
                        RequestBackToMmoSceneFromWorldBoss(false);
                        OnSCLeaveScene();
                    }
                   );
            }


        }
        return LogicCommon.SUCCESS_CODE;
    }

    /// <summary>
    /// 世界boss错误
    /// </summary>
    /// <param name="emsg"></param>
    public void ErrorHandle_WorldBoss(ErrorMessage emsg)
    {
        // Same local-leave pattern as the other error dialogs.
        MonoInstance<TipsMananger>.Instance.CreatOneButtonBox(
            LanguageManager.Instance.GetText("SetUp", "return"), emsg.msg,
            LanguageManager.Instance.GetText("common", "notice"),
             (ok) =>
             {
                 RequestBackToMmoSceneFromWorldBoss(false);
                 OnSCLeaveScene();
             });
    }

    #endregion

    #region 突破

    /// <summary>
    /// No target id is set for this leave, so m_tarMmoSceneId keeps whatever value it had.
    /// </summary>
    public void RequestLeaveMmoSceneToBreakThrough()
    {
        SendCSLeaveScene(CSLeaveScene.LeaveReason.BreakThrough_BATTLE, -1);

        m_leaveSceneCB = () =>
        {
            StageMgr.Inst().ChangeStage(EStageType.eStageBreakThrough);
        };
    }

    public void RequestLeaveBreakThroughToMmo()
    {
    }
    /// <summary>
    /// True from the fuben or biography request until its leave callback has run the stage change.
    /// </summary>
    public bool isFubenEnter = false;//是否是进入副本，用来区分切换地图时候的刷怪点。副本里无刷怪点
    /// <summary>
    /// 请求进入副本
    /// </summary>
    public void RequestLeaveMmoSceneForFuben()
    {
        // Set before the leave message, so code that runs between the request and the callback
        // sees a dungeon entry in progress.
        isFubenEnter = true;
        SendCSLeaveScene(CSLeaveScene.LeaveReason.FUBEN_FIGHT, -1);

        m_leaveSceneCB = () =>
        {
            // Cleared before the stage change, and isFubenEnter goes false only after ChangeStage
            // returns.
            MMOTeamDieManager.Instance.IsFubenChangeHero = false;
            StageMgr.Inst().ChangeStage(EStageType.eStageFubenBattle);
            isFubenEnter = false;
        };
    }

    /// <summary>
    /// 主角传记
    /// </summary>
    public void RequestLeaveMmoSceneForBiography()
    {
        // Biography reuses the dungeon flag and the dungeon leave reason; only the target stage
        // differs.
        isFubenEnter = true;
        SendCSLeaveScene(CSLeaveScene.LeaveReason.FUBEN_FIGHT, -1);
        m_leaveSceneCB = () =>
        {
            StageMgr.Inst().ChangeStage(EStageType.eStageHeroBiography);
            isFubenEnter = false;
        };
    }

    /// <summary>
    /// 请求进入竞技场
    /// </summary>
    public void RequestLeaveMmoSceneToArena()
    {
        // The arena, arena calculation and ladder requests all use the dungeon leave reason and
        // leave the target id unchanged.
        SendCSLeaveScene(CSLeaveScene.LeaveReason.FUBEN_FIGHT, -1);
        m_leaveSceneCB = () =>
         {
             StageMgr.Inst().ChangeStage(EStageType.eStageArenaBattle);
         };
    }

    public void RequestLeaveMmoSceneToArenaCalculate()
    {
        SendCSLeaveScene(CSLeaveScene.LeaveReason.FUBEN_FIGHT, -1);
        m_leaveSceneCB = () =>
        {
            StageMgr.Inst().ChangeStage(EStageType.eStageArenaCalculateBattle);
        };
    }

    /// <summary>
    /// 请求进入天梯竞技场
    /// </summary>
    public void RequestLeaveMmoSceneToKuafuTianti()
    {
        SendCSLeaveScene(CSLeaveScene.LeaveReason.FUBEN_FIGHT, -1);
        m_leaveSceneCB = () =>
        {
            StageMgr.Inst().ChangeStage(EStageType.StageKuafuTiantiBattle);
        };
    }
    #endregion

    #region 冠军赛回放
    /// <summary>
    /// 进入回放场景
    /// </summary>
    public void RequestChampionsPlayback()
    {
        // No leave message is sent and OnSCLeaveScene does not run, so the previous id is copied
        // by hand before the stage change.
        m_preMmoSceneId = m_curMmoSceneId;
        // The playback's own scene id becomes the target.
        m_tarMmoSceneId = ChampionsManager.Instance.ChampionsInfo.ChampionsBattlePlaybackInfo.SceneId;
        StageMgr.Inst().ChangeStage(EStageType.eStageChampionsBattle);
    }
    #endregion

    #region Common
    /// <summary>
    /// The reason is also stored in `leaveReason` for other code to read after the send. Passing -1
    /// as target is the default, used by every dungeon-style request.
    /// </summary>
    public void SendCSLeaveScene(CSLeaveScene.LeaveReason reason = CSLeaveScene.LeaveReason.TRANSFER_DIRECT, int targetSceneId = -1)
    {
        CSLeaveScene msg = new CSLeaveScene();
        leaveReason = reason;
        msg.playerId = NetManager.Instance.playerID;
        msg.leaveReason = reason;
        msg.targetSceneType = targetSceneId;

        MainSocketController.Instance.Send(OpDefine.CSLeaveScene,
            msg,
            OpDefine.SCLeaveScene,
            null,
            true,
            false);
    }

    /// <summary>
    /// The reason of the most recent SendCSLeaveScene. Leave paths that do not call that method
    /// leave it as it was.
    /// </summary>
    public CSLeaveScene.LeaveReason leaveReason = CSLeaveScene.LeaveReason.TRANSFER_DIRECT;

    /// <summary>
    /// Tells the network manager first, then moves the scene ids. The callback is copied to a local
    /// and cleared before it is invoked. A repeated call therefore does nothing, and a callback
    /// that queues a new one by calling another Request method does not have it erased. With no
    /// callback, only the ids change.
    /// </summary>
    public void OnSCLeaveScene()
    {
        m_netReceiveManger.LeaveScene();


        m_preMmoSceneId = m_curMmoSceneId;
        m_curMmoSceneId = 0;
        if (m_leaveSceneCB != null)
        {
            Void_Void tempCB = m_leaveSceneCB;
            m_leaveSceneCB = null;
            tempCB();
        }
    }

    /// <summary>
    /// Promotes the target to current and clears it. The MMO-style Prepare methods read
    /// m_tarMmoSceneId, so they must run before this clears it.
    /// </summary>
    public void OnScEnterScene()
    {
        m_curMmoSceneId = m_tarMmoSceneId;
        m_tarMmoSceneId = 0;
    }

    /// <summary>
    /// Looks up the scene of the prepared room, not m_curMmoSceneId. It returns null when the id is
    /// not in the scene table and logs that only while E_Debug's log flag is on.
    /// </summary>
    public DictScene.Model GetCurMmoSceneData()
    {
        DictScene.Model mmoScene = null;
        mmoScene = DictDataManager.Instance.dictScene.GetModel(m_roomData.sceneID);
        if (mmoScene == null && E_Debug.m_showLog)
        {
            E_Debug.Error("error! cant find m_roomData.sceneID=" + m_roomData.sceneID + " in table Scene!");
        }
        return mmoScene;
    }

    public void PrepareBiographyBattleData()
    {
        // Each Prepare opens a new engine log file named by local time, with hyphens in place of
        // colons because colons are not allowed in Windows file names. Release closes it.
        E_Debug.SetLogFiile(
            System.DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss-ffff")
            + "EngineLog.txt");

        // PVE keeps the time properties on Unity's clock.
        sceneType = CysaVel.SceneType.PVE;
        battleType = DictBattleTypeEnum.Biography;

        m_roomData = m_battleEngine.CreateBiographyPVERoom(
            BiographyManager.Instance.CurFightCopyId);
        // The copy-unit manager is given the copy id of the room just built, so it must run after
        // the room exists.
        copyExeUnitManager.InitCopyData(m_roomData.copyId);
    }

    public void PrepareNewGuideBattleData()
    {

        E_Debug.SetLogFiile(
            System.DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss-ffff")
            + "EngineLog.txt");

        sceneType = CysaVel.SceneType.PVE;
        battleType = DictBattleTypeEnum.NewGuide;

        // Both the guide dungeon id and the hero id come from battle-config rows, as text values
        // converted to int.
        DictBattleConfig.Model guide = DictDataManager.Instance.dictBattleConfig.GetModel((int)DictBattleConfigEnum.NEW_GUIDE_FUBEN_ID);
        DictBattleConfig.Model hero = DictDataManager.Instance.dictBattleConfig.GetModel((int)DictBattleConfigEnum.NEW_FUBEN_HEROID);

        this.m_roomData = this.m_battleEngine.CreateNewGuideRoom(CysaVel.Convert.ToInt(guide.nameValue), CysaVel.Convert.ToInt(hero.nameValue));
        this.copyExeUnitManager.InitCopyData(this.m_roomData.copyId);

       
    }

    public void PreapareFubenBattleData()
    {
        E_Debug.SetLogFiile(
            System.DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss-ffff")
            + "EngineLog.txt");

        // Builds the room from the copy currently chosen in the dungeon manager.
        sceneType = CysaVel.SceneType.PVE;
        battleType = DictBattleTypeEnum.Fuben;

        m_roomData = m_battleEngine.CreatePVERoom(
            FubenManager.Instance.CurFightCopyId);
        copyExeUnitManager.InitCopyData(m_roomData.copyId);
    }

    /// <summary>
    /// 准备竞技场数据
    /// </summary>
    public void PreapareArenaBattleData()
    {
        E_Debug.SetLogFiile(
            System.DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss-ffff")
            + "EngineLog.txt");

        sceneType = CysaVel.SceneType.PVE;
        battleType = DictBattleTypeEnum.Arena;

        // The arena room needs no ids from here, and no copy data is set up.
        m_roomData = m_battleEngine.CreateArenaBattleRoom();
    }

    /// <summary>
    /// 准备天梯竞技场数据
    /// </summary>
    public void PreapareTiantiBattleData()
    {
        E_Debug.SetLogFiile(
            System.DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss-ffff")
            + "EngineLog.txt");

        sceneType = CysaVel.SceneType.PVE;
        battleType = DictBattleTypeEnum.KuafuTianti;

        m_roomData = m_battleEngine.CreateKuafuTiantiBattleRoom();
    }
    /// <summary>
    /// Checked first by OnCollideTransferGate; while false, gate collisions are ignored.
    /// </summary>
    public bool m_transferEnable = false;

    public void PrepareMMOBattleData()
    {
        E_Debug.SetLogFiile(
            System.DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss-ffff")
            + "EngineLog.txt");

        // MMO turns on the scene clock for all the time properties.
        sceneType = CysaVel.SceneType.MMO;
        battleType = DictBattleTypeEnum.MMO;

        // Built from the previous and target ids, so it must run before OnScEnterScene clears the
        // target.
        m_roomData = m_battleEngine.CreateMMORoomSelfData(
            m_preMmoSceneId,
            m_tarMmoSceneId);
    }

    public void PrepareCountryBattleData()
    {
        E_Debug.SetLogFiile(System.DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss-ffff") + "EngineLog.txt");
        sceneType = CysaVel.SceneType.MMO;
        battleType = DictBattleTypeEnum.CountryBattle;

        m_roomData = m_battleEngine.CreateCountrySelfData(
            m_preMmoSceneId,
            m_tarMmoSceneId);
    }

    public void PrepareRexueBattleData()
    {
        E_Debug.SetLogFiile(System.DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss-ffff") + "EngineLog.txt");
        sceneType = CysaVel.SceneType.MMO;
        battleType = DictBattleTypeEnum.RexueBattle;

        // The blood battle builds its room with the same builder as the country war; only
        // battleType differs.
        m_roomData = m_battleEngine.CreateCountrySelfData(
            m_preMmoSceneId,
            m_tarMmoSceneId);
    }

    public void PrepareTeamFubenData()
    {
        E_Debug.SetLogFiile(System.DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss-ffff") + "EngineLog.txt");
        sceneType = CysaVel.SceneType.MMO;
        battleType = DictBattleTypeEnum.TeamFuben;

        m_roomData = m_battleEngine.CreateTeamFubenData(
            m_preMmoSceneId,
            m_tarMmoSceneId,
            FubenManager.Instance.CurFightCopyId);

    }

    /// <summary>
    /// 准备历练场景
    /// </summary>
    public void PrepareUnionFubenData()
    {
        E_Debug.SetLogFiile(System.DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss-ffff") + "EngineLog.txt");
        sceneType = CysaVel.SceneType.MMO;
        battleType = DictBattleTypeEnum.UnionFuben;

        // The union dungeon shares the team-dungeon builder, including the dungeon manager's
        // current copy id.
        m_roomData = m_battleEngine.CreateTeamFubenData(
            m_preMmoSceneId,
            m_tarMmoSceneId,
            FubenManager.Instance.CurFightCopyId);

    }
    public void PrepareWorldBossBattleData()
    {
        E_Debug.SetLogFiile(System.DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss-ffff") + "EngineLog.txt");
        sceneType = CysaVel.SceneType.MMO;
        battleType = DictBattleTypeEnum.WorldBoss;

        m_roomData = m_battleEngine.CreateWorldBossSelfData(
            m_preMmoSceneId,
            m_tarMmoSceneId);
    }

    public void PrepareQieCuoData()
    {
        E_Debug.SetLogFiile(System.DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss-ffff") + "EngineLog.txt");
        sceneType = CysaVel.SceneType.MMO;
        battleType = DictBattleTypeEnum.QieCuo;

        // Duels reuse the MMO room builder but are marked with their own battle type.
        m_roomData = m_battleEngine.CreateMMORoomSelfData(
            m_preMmoSceneId,
            m_tarMmoSceneId);
    }

    public void PrepareBreakThroughBattleData()
    {
        E_Debug.SetLogFiile(
            System.DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss-ffff")
            + "EngineLog.txt");

        sceneType = CysaVel.SceneType.PVE;
        battleType = DictBattleTypeEnum.BreakThrough;

        m_roomData = m_battleEngine.CreateBreakThroughBattleRoom();
    }

    public void PrepareChampionsBattleData()
    {
        E_Debug.SetLogFiile(
            System.DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss-ffff")
            + "EngineLog.txt");

        sceneType = CysaVel.SceneType.PVE;
        battleType = DictBattleTypeEnum.Champions;

        m_roomData = m_battleEngine.CreateChampionsBattleRoom();
    }

    public void PrepareDragonTreasureBattleData()
    {
        E_Debug.SetLogFiile(
            System.DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss-ffff")
            + "EngineLog.txt");

        sceneType = CysaVel.SceneType.MMO;
        battleType = DictBattleTypeEnum.DragonTreasure;

        m_roomData = m_battleEngine.CreateDragonTreasureSelfData(
            m_preMmoSceneId,
            m_tarMmoSceneId);
    }

    /// <summary>
    /// Queues every attacker hero, then every defender, then the shared effects.
    /// </summary>
    public void PreLoadRoomDataResouces()
    {
        foreach (EngineHero engineHero in m_roomData.attacker)
        {
            PreloadHeroResource(engineHero);
        }

        foreach (EngineHero engineHero in m_roomData.defender)
        {
            PreloadHeroResource(engineHero);
        }
        PreLoadCommonEffectResource();
    }
    /// <summary>
    /// 加载常驻特效资源
    /// </summary>
    void PreLoadCommonEffectResource()
    {
        // preloadType decides when an effect is queued. Type 0 is skipped here, 1 is always
        // queued, 2 only in Fuben or Biography battles, 3 only in MMO battles; any other value is
        // ignored. Rows with an empty resource name are skipped.
        foreach (var dictCommonEffect in DictDataManager.Instance.dictCommonEffect.Dict.Values)
        {
            if (string.IsNullOrEmpty(dictCommonEffect.resValue))
                continue;
            switch (dictCommonEffect.preloadType)
            {
                case 0:
                    //进入游戏加载
                    break;
                case 1:
                    //切换场景加载
                    ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, dictCommonEffect.resValue);
                    break;
                case 2:
                    if (SceneManager.Instance.battleType == DictBattleTypeEnum.Fuben
                        || SceneManager.Instance.battleType == DictBattleTypeEnum.Biography)
                        ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, dictCommonEffect.resValue);
                    break;
                case 3:
                    if (SceneManager.Instance.battleType == DictBattleTypeEnum.MMO)
                        ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, dictCommonEffect.resValue);
                    break;
            }
        }
        // These fixed effects depend on the current stage, not on battleType. They are queued only
        // for the dungeon and new-guide stages.
        if (StageMgr.Inst().GetCurStageType() == CysaVel.EStageType.eStageFubenBattle
            || StageMgr.Inst().GetCurStageType() == CysaVel.EStageType.eStageNewGuideBattle)
        {
            ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "Effect/gongyong_texiao/xuanze_diren");
            ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "Effect/buff/buff_Wgjiangdi");
            ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "Effect/buff/buff_liuxue");
            ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "Effect/buff/buff_shanbi");
            ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "Effect/buff/buff_zhongdu");
            ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "CameraDemo/CameraController");

        }
    }

    /// <summary>
    /// 预加载英雄资源：模型、物理、特效与动作
    /// </summary>
    /// <param name="engineHero"></param>
    private void PreloadHeroResource(EngineHero engineHero)
    {
        // The model is always queued. Ragdoll physics is added only in the dungeon and new-guide
        // stages, and skill effects only when the hero asks for preloading.
        DictHero.Model _hero = engineHero.modelData;
        PreLoadHeroModel(_hero);
        if (StageMgr.Inst().GetCurStageType() == CysaVel.EStageType.eStageFubenBattle
            || StageMgr.Inst().GetCurStageType() == CysaVel.EStageType.eStageNewGuideBattle)
        {
            PreLoadHeroPhy(_hero);
        }
        if (engineHero.NeedPreloadRes())
        {
            // The skill ids are the values of the hero's slot map, so one skill placed in two
            // slots appears twice.
            List<int> skillIds = new List<int>(engineHero.heroSkillManager.SkillPos.Values);
            PreloadHeroEffectResource(engineHero.heroId, true, true, skillIds);//战斗中所需要的动作数据
        }

        // Picks animation sets by stage. Dungeon or new guide loads both the All and the Fuben
        // sets; the MMO stage loads only MMO; any other stage loads only Fuben.
        if (StageMgr.Inst().GetCurStageType() == CysaVel.EStageType.eStageFubenBattle
            || StageMgr.Inst().GetCurStageType() == CysaVel.EStageType.eStageNewGuideBattle)
        {
            PreloadHeroAnimationClip(_hero.id, DictBattleTypeEnum.All);
            PreloadHeroAnimationClip(_hero.id, DictBattleTypeEnum.Fuben);
        }
        else if (StageMgr.Inst().GetCurStageType() == CysaVel.EStageType.eStageMMoBattle)
        {
            PreloadHeroAnimationClip(_hero.id, DictBattleTypeEnum.MMO);
        }
        else
        {
            PreloadHeroAnimationClip(_hero.id, DictBattleTypeEnum.Fuben);
        }
    }

    void PreLoadHeroModel(DictHero.Model _hero)
    {
        ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "Models/" + _hero.resoureName);
    }
    /// <summary>
    /// A physics model is queued under the hero's resource name plus "_phy", only when the
    /// combined-resource row has a non-zero create_ragdoll.
    /// </summary>
    void PreLoadHeroPhy(DictHero.Model _hero)
    {
        DictCombineResRole.Model res = DictDataManager.Instance.dictCombineResRole.GetModel(_hero.resoureName);
        if (res.create_ragdoll != 0)
        {
            ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "Models/" + _hero.resoureName + "_phy");
        }
    }

    /// <summary>
    /// 预加载英雄所用的技能的特效资源
    /// 这些资源可能由别人使用而不被卸载，所以在开战前一次全部加载
    /// </summary>
    /// <param name="_heroId">英雄id</param>
    private void PreloadHeroEffectResource(int _heroId, bool loadAttack = true, bool loadBehit = true, List<int> usedSkillIds = null)
    {
        // The two flags and the list decide which effect groups are queued. A null skill list
        // skips used-skill effects.
        if (loadAttack)
        {
            PreloadHeroGeneralAttackEffect(_heroId);
        }
        if (loadBehit)
        {
            PreloadHeroBeHitEffect(_heroId);
        }
        if (usedSkillIds != null)
        {
            PreloadHeroSkillEffect_Used(_heroId, usedSkillIds);
        }
    }

    /// <summary>
    /// Collects the effect URLs of every skill the table returns for the hero's attacks. The list
    /// keeps each URL once, and each is then queued under the Effect/ folder. Effect ids with no
    /// animation-resource row are skipped.
    /// </summary>
    private void PreloadHeroGeneralAttackEffect(int _heroId)
    {
        List<string> skillEffectUrl = new List<string>();
        List<DictHeroSkill.Model> heroSkills =
            DictDataManager.Instance.dictHeroSkill.GetAttack_heroId(_heroId);
        if (heroSkills != null)
        {
            foreach (DictHeroSkill.Model hs in heroSkills)
            {
                List<int> idlist = hs.skillEffectId;
                foreach (int effectId in idlist)
                {
                    DictAnimationResource.Model dictAnimationResModel = DictDataManager.Instance.dictAnimationResource.GetModel(effectId);
                    if (dictAnimationResModel != null)
                    {
                        if (!skillEffectUrl.Contains(dictAnimationResModel.url))
                        {
                            skillEffectUrl.Add(dictAnimationResModel.url);
                        }
                    }
                }
            }
        }

        foreach (string url in skillEffectUrl)
        {
            ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "Effect/" + url);
        }
    }

    /// <summary>
    /// Same collection as the general attack, but limited to the skill ids passed in.
    /// </summary>
    private void PreloadHeroSkillEffect_Used(int _heroId, List<int> usedSkillId)
    {
        List<string> skillEffectUrl = new List<string>();
        List<DictHeroSkill.Model> heroSkills =
            DictDataManager.Instance.dictHeroSkill.GetSkill_heroId_skillIds(_heroId, usedSkillId);
        if (heroSkills != null)
        {
            foreach (DictHeroSkill.Model hs in heroSkills)
            {
                List<int> idlist = hs.skillEffectId;
                foreach (int effectId in idlist)
                {
                    DictAnimationResource.Model dictAnimationResModel = DictDataManager.Instance.dictAnimationResource.GetModel(effectId);
                    if (dictAnimationResModel != null)
                    {
                        if (!skillEffectUrl.Contains(dictAnimationResModel.url))
                        {
                            skillEffectUrl.Add(dictAnimationResModel.url);
                        }
                    }
                }
            }
        }

        foreach (string url in skillEffectUrl)
        {
            ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "Effect/" + url);
        }
    }

    /// <summary>
    /// The hit-effect URL can hold several names separated by commas. For example, "a,b" queues
    /// Effect/a and Effect/b. Duplicates are removed on the whole string before splitting, so a
    /// name shared by two entries can be queued twice.
    /// </summary>
    private void PreloadHeroBeHitEffect(int _heroId)
    {
        List<string> beHitEffectUrl = new List<string>();
        List<DictHeroSkillReleaseEffectBone.Model> dict =
        DictDataManager.Instance.dictHeroSkillReleaseEffectBone.GetListByHeroId(_heroId);

        foreach (DictHeroSkillReleaseEffectBone.Model msmodel in dict)
        {
            DictAnimationResource.Model dictAnimationResModel =
                 DictDataManager.Instance.dictAnimationResource.GetModel(msmodel.beHitEffectId);
            if (dictAnimationResModel != null)
            {
                if (!beHitEffectUrl.Contains(dictAnimationResModel.url))
                {
                    beHitEffectUrl.Add(dictAnimationResModel.url);
                }
            }
        }

        foreach (string url in beHitEffectUrl)
        {
            //可能存在多个被击特效
            if (url.Contains(",")) 
            {
                string[] urlGroup = url.Split(',');
                for (int i = 0; i < urlGroup.Length; i++)
                {
                    ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "Effect/" + urlGroup[i]);
                }
            }
            else
            {
                ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "Effect/" + url);
            }
        }
    }

    /// <summary>
    /// Clips are loaded at once with LoadBlock, not queued like the other assets. Each path is the
    /// hero's body or arm animation folder plus the clip name, and empty names are skipped.
    /// </summary>
    private void PreloadHeroAnimationClip(int _heroId, DictBattleTypeEnum type = DictBattleTypeEnum.All)
    {
        string heroResName = DictDataManager.Instance.dictHero.GetModel(_heroId).resoureName;

        List<string> listBody = DictDataManager.Instance.dictHeroAnimation.GetAnimOfModel(heroResName, type);
        if (listBody != null && listBody.Count > 0)
        {
            foreach (string unitName in listBody)
            {
                if (!string.IsNullOrEmpty(unitName))
                {
                    string bodyUrl = LegacyAnimation.AnimDirectoryOfHeroBody(heroResName) + unitName;
                    AssetLoaderManager.Instance.animationClipLoader.LoadBlock(bodyUrl);
                }
            }
        }

        List<string> listArm = DictDataManager.Instance.dictHeroAnimation.GetAnimOfArm(heroResName, type);
        if (listArm != null && listArm.Count > 0)
        {
            foreach (string unitName in listArm)
            {
                if (!string.IsNullOrEmpty(unitName))
                {
                    string armUrl = LegacyAnimation.AnimDirectoryOfHeroArm(heroResName) + unitName;
                    AssetLoaderManager.Instance.animationClipLoader.LoadBlock(armUrl);
                }
            }
        }
    }

    /// <summary>
    /// Sounds come from two tables, skill sounds and hit effects. Both are started with LoadAsync
    /// rather than queued, and missing sound rows are skipped.
    /// </summary>
    private void PreloadHeroAudioResource(int _heroId)
    {
        List<DictSkillSound.Model> list
            = DictDataManager.Instance.dictSkillSound.GetModelByHeroId(_heroId);

        if (list != null && list.Count > 0)
        {
            foreach (DictSkillSound.Model model in list)
            {
                DictSoundRes.Model soundUrl =
                    DictDataManager.Instance.dictSoundRes.GetModel(model.soundID);
                if (soundUrl != null)
                {
                    AssetLoaderManager.Instance.audioLoader.LoadAsync(
                        "Audio/" + soundUrl.url);
                }
            }
        }

        List<DictHeroSkillReleaseEffectBone.Model> effectList =
            DictDataManager.Instance.dictHeroSkillReleaseEffectBone.GetListByHeroId(_heroId);
        if (effectList != null && effectList.Count > 0)
        {
            foreach (DictHeroSkillReleaseEffectBone.Model model in effectList)
            {
                DictSoundRes.Model soundUrl =
                    DictDataManager.Instance.dictSoundRes.GetModel(model.soundId);

                if (soundUrl != null)
                {
                    AssetLoaderManager.Instance.audioLoader.LoadAsync(
                        "Audio/" + soundUrl.url);
                }
            }
        }
    }

    /// <summary>
    /// Loads the plugin and common cameras and switches to the wait camera, so a camera exists
    /// while the scene loads.
    /// </summary>
    void PreLoadCamera()
    {
        SceneCameraMgr.Instance.LoadPluginCamera();
        SceneCameraMgr.Instance.LoadCommonCamera();
        SceneCameraMgr.Instance.ChangeCameraType(SceneCameraMgr.CameraType.Camera_Wait);
    }

    /// <summary>
    /// Queues UI assets by stage. MMO gets the reward, level-up and feature-unlock assets; dungeon
    /// and new guide get the battle HUD; all three get the dialogue pages. HeadInfo3D is queued for
    /// every stage.
    /// </summary>
    private void PreloadCommonUIResource()
    {
        if (StageMgr.Inst().GetCurStageType() == CysaVel.EStageType.eStageMMoBattle)
        {
            ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "UI/Pages/Task/TaskRewardAttentionPage");
            ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "Effect/UI/mf_gongxihuode_01");
            //通用文本
            ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "UI/UICom/CommonLabel");
            //LevelUp 获取物品 资源
            ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "UI/Part/UIIcon/EconomyIcon");
            ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "UI/Part/UIIcon/ItemIcon");
            ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "UI/Part/UIIcon/GoodsIcon");

            //功能开启 动画
            ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "UI/Pages/UIBox/NewModuleOpenBox");
            ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "UI/Part/UIIcon/ModuleIcon");
            ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "Effect/UI/mf_xingongneng_kaiqi_texiao_011");
            ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "Effect/UI/mf_zhanduishengji_renwu_jiemianli");
            ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "Effect/UI/mf_xinshouyindao_wuqixiaojian");
            ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "Effect/UI/mf_renwuwancheng_texiao_dongtai");
        }

        if (StageMgr.Inst().GetCurStageType() == CysaVel.EStageType.eStageFubenBattle
             || StageMgr.Inst().GetCurStageType() == CysaVel.EStageType.eStageNewGuideBattle)
        {
            ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "UI/BattleUI/3D/BloodBar3D");
            ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "UI/BattleUI/3D/SpeakBubble3D");

            ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "UI/BattleUI/WordTip");
            ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "UI/BattleUI/DropItemName");
            ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "UI/Pages/BattleUI/BattleTips");
            ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "UI/BattleUI/HeadInfoBar");
            ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "UI/BattleUI/3D/BufferLayer3D");
        }
        if (StageMgr.Inst().GetCurStageType() == CysaVel.EStageType.eStageMMoBattle
            || StageMgr.Inst().GetCurStageType() == CysaVel.EStageType.eStageFubenBattle
             || StageMgr.Inst().GetCurStageType() == CysaVel.EStageType.eStageNewGuideBattle)
        {
            ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "UI/Pages/Episode/UIDialogPage");
            ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "UI/Pages/Episode/EpisodeBtn");
            ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "UI/Pages/UISkipPage");
            ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "UI/Pages/Episode/SimpleDialog");
        }
        ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "UI/BattleUI/3D/HeadInfo3D");
    }

    /// <summary>
    /// Every country-war flag row queues two hero models, one for each of its two hero ids.
    /// </summary>
    public void PreLoadCountryFlag()
    {
        foreach (var country in DictDataManager.Instance.dictCountryWarFlag.Dict.Values)
        {
            int qiHeroId = country.qiHeroId;
            int jinHeroId = country.jinHeroId;
            DictHero.Model qiHero = CysaVel.Hero.GetModel(qiHeroId);
            DictHero.Model jinHero = CysaVel.Hero.GetModel(jinHeroId);
            PreLoadHeroModel(qiHero);
            PreLoadHeroModel(jinHero);
        }
    }

    /// <summary>
    /// 加载mmo相关资源
    /// </summary>
    /// <param name="sceneID"></param>
    public void PreMMOLoadModelResource(int sceneID)
    {
        // Camera first, then room heroes and effects, then stage-dependent UI.
        PreLoadCamera();
        PreLoadRoomDataResouces();
        PreloadCommonUIResource();
    }
    /// <summary>
    /// 加载血战资源
    /// </summary>
    public void PreRexueModelResource()
    {
        // Only attackers are queued, then the flag models. Defenders and shared effects are not
        // loaded for the blood battle.
        foreach (EngineHero engineHero in m_roomData.attacker)
        {
            PreloadHeroResource(engineHero);
        }

        PreLoadCountryFlag();
    }

    /// <summary>
    /// 加载国战资源
    /// </summary>
    public void PreCountryBattleModelResource()
    {
        foreach (EngineHero engineHero in m_roomData.attacker)
        {
            PreloadHeroResource(engineHero);
        }

        PreLoadCountryFlag();
    }

    /// <summary>
    /// 加载龙瞳密境资源
    /// </summary>
    public void PreDragonTreasureBattleModelResource()
    {
        PreLoadCamera();
        PreLoadRoomDataResouces();
    }

    /// <summary>
    /// 加载世界boss资源
    /// </summary>
    public void PreWorldbossBattleModelResource()
    {
        // Queues the attacker heroes, then PreLoadRoomDataResouces queues attackers, defenders and
        // shared effects, and the camera is loaded last.
        foreach (EngineHero engineHero in m_roomData.attacker)
        {
            PreloadHeroResource(engineHero);
        }

        PreLoadRoomDataResouces();
        PreLoadCamera();
    }

    public void PreLoadArenaRoomData()
    {
        PreLoadCamera();
        PreLoadRoomDataResouces();
    }
    /// <summary>
    /// 加载天梯资源
    /// </summary>
    public void PreLoadKuafuTiantiRoomData()
    {
        PreLoadCamera();
        PreLoadRoomDataResouces();
    }

    /// <summary>
    /// Besides the room and the camera paths, queues up to four open/close effects for each
    /// obstacle in the copy's enemy list. Empty names are skipped.
    /// </summary>
    public void PreCopyLoadModelResource(int copyID)
    {
        PreLoadCamera();
        PreLoadRoomDataResouces();
        PreLoadCameraPathResource();
        PreloadCommonUIResource();
        List<DictCopyObstacle.Model> monsterList = DictDataManager.Instance.dictCopyObstacle.GetList_enemy(copyID);

        foreach (DictCopyObstacle.Model monster in monsterList)
        {
            DictObstacle.Model obstacleModel = DictDataManager.Instance.dictObstacle.GetModel(monster.obstacle_id);
            if (!string.IsNullOrEmpty(obstacleModel.open_idle))
            {
                ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "Effect/" + obstacleModel.open_idle);
            }
            if (!string.IsNullOrEmpty(obstacleModel.open))
            {
                ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "Effect/" + obstacleModel.open);
            }
            if (!string.IsNullOrEmpty(obstacleModel.close_idle))
            {
                ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "Effect/" + obstacleModel.close_idle);
            }
            if (!string.IsNullOrEmpty(obstacleModel.close))
            {
                ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, "Effect/" + obstacleModel.close);
            }
        }
    }

    /// <summary>
    /// Queues the camera-path asset of every skill of every hero on both sides. Camera animation
    /// ids with no track row are skipped.
    /// </summary>
    public void PreLoadCameraPathResource()
    {
        foreach (var currentVar in m_roomData.attacker)
        {
            List<DictHeroSkill.Model> skillList =
            DictDataManager.Instance.dictHeroSkill.GetList_heroId(currentVar.modelData.id);

            foreach (DictHeroSkill.Model model in skillList)
            {
                foreach (int camanimId in model.camAnimId)
                {
                    DictCamTrack.Model dictCamTrackModel =
                        DictDataManager.Instance.dictCamTrack.GetModel(camanimId);
                    if (dictCamTrackModel != null)
                    {
                        string url = "CamAnim/CamPath/" + dictCamTrackModel.res_name;
                        ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, url);
                    }
                }
            }
        }

        foreach (EngineHero defender in m_roomData.defender)
        {
            List<DictHeroSkill.Model> skillList =
            DictDataManager.Instance.dictHeroSkill.GetList_heroId(defender.modelData.id);

            foreach (DictHeroSkill.Model model in skillList)
            {
                foreach (int camanimId in model.camAnimId)
                {
                    DictCamTrack.Model dictCamTrackModel =
                        DictDataManager.Instance.dictCamTrack.GetModel(camanimId);
                    if (dictCamTrackModel != null)
                    {
                        string url = "CamAnim/CamPath/" + dictCamTrackModel.res_name;
                        ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResSync, url);
                    }
                }
            }
        }
    }

    public EngineHero GetPVEEnmeyByCopyEnemyId(int copy_enemy_id)
    {
        return m_battleEngine.GetPVEEnmeyByCopyEnemyId(copy_enemy_id);
    }

    /// <summary>
    /// The Unity editor callback for gizmos. It draws only once the engine exists.
    /// </summary>
    public void OnDrawGizmos()
    {
        if (null != m_battleEngine)
        {
            m_battleEngine.DrawGizmos();
        }
    }

    /// <summary>
    /// Changes Unity's global time scale, which affects every component, not just this scene.
    /// </summary>
    public void SetTimeScale(float timeScale)
    {
        Time.timeScale = timeScale;
    }

    /// <summary>
    /// Restores the scale from scene config rather than to 1.
    /// </summary>
    public void ResumeTimeScale()
    {
        Time.timeScale = sceneConfigData.worldTimeScale;
    }
    #endregion

    /// <summary>
    /// Refreshes titles on players and enemies alike. Null actors and actors whose UI is not a
    /// PlayerUI are skipped.
    /// </summary>
    public void RefreshOtherTitleShow()
    {
        foreach (ViewActor va in m_battleView.Players.Values)
        {
            if (va == null)
                continue;
            PlayerUI ui = va.actorUI as PlayerUI;

            if (ui != null)
                ui.RefreshTitle();
        }

        foreach (ViewActor va in m_battleView.Enemys.Values)
        {
            if (va == null)
                continue;
            PlayerUI ui = va.actorUI as PlayerUI;

            if (ui != null)
                ui.RefreshTitle();
        }
    }
    #region 随机移动

    public bool GUIDebug;
    private bool move;
    private float moveTimer;
    private string heroID = "1";
    private string range = "10";
    /// <summary>
    /// Engine players added by AddHero, kept so Move and DeleteHero can reach them.
    /// </summary>
    public List<Battle.Engine.EnginePlayer> eps = new List<EnginePlayer>();



    /// <summary>
    /// Gives each added hero a random target near its position and switches it to move-to-target
    /// with AI on. Example: if otherValue reads 0.8, the x offset is (0.8 - 0.5) * 10 = 3.
    /// </summary>
    void Move()
    {
        for (int i = 0; i < eps.Count; i++)
        {
            eps[i].mainHero.syncPathTargetPos = new Vector3(((float)eps[i].mainHero.randomUtil.otherValue - 0.5f) * 10 + eps[i].mainHero.LocalPosition.x, eps[i].mainHero.LocalPosition.y, ((float)eps[i].mainHero.randomUtil.otherValue - 0.5f) * 10 + eps[i].mainHero.LocalPosition.z);
            eps[i].mainHero.AIActive = true;
            eps[i].mainHero.heroInterface.SwitchState(Battle.Engine.HeroState.MOVE_TO_TARGET_POS);
        }
    }

    /// <summary>
    /// Adds heroes 1 to 10 for (count / 10 + 1) rounds. count = 25 gives 3 rounds and 30 attempts,
    /// and count = 0 still gives one round of 10. Ids missing from the hero table add nothing.
    /// </summary>
    void AddHeroCount(int count)
    {
        for (int b = 0; b < count / 10 + 1; b++)
        {
            for (int i = 1; i <= 10; i++)
            {
                AddHero(i);
            }
        }

    }

    /// <summary>
    /// Builds a one-hero player placed near the main hero, pushes it through the network manager as
    /// if received, and records it in `eps`. Random.Range with int arguments excludes the maximum,
    /// so each offset is a whole number from -10 to 9.
    /// </summary>
    void AddHero(int heroID)
    {
        if (DictDataManager.Instance.dictHero.GetModel(heroID) == null)
        {
            return;
        }
        InputPlayerData playerData = new InputPlayerData();
        playerData.guid = m_battleEngine.GetUniquedId;
        playerData.playerId = m_battleEngine.GetUniquedId;
        playerData.sceneMonsterId = -1;
        playerData.sceneNpcId = -1;
        playerData.level = 1;
        playerData.playerName = "小明同学";
        playerData.titleId = 1;
        playerData.isShowTitle = true;
        playerData.unionName = string.Empty;
        playerData.unionPost = 100;
        playerData.officeId = 1;
        playerData.playerCampType = CampType.THE_LONE_RANGER;

        playerData.heroDatas = new List<InputHeroData>();
        InputHeroData heroInputData =
            Battle.DataUtil.GetInputHeroData(heroID, System.DateTime.UtcNow.Ticks);
        heroInputData.positionX = m_battleEngine.mainPlayerHero.LocalPosition.x + UnityEngine.Random.Range(-10, 10);
        heroInputData.positionY = m_battleEngine.mainPlayerHero.LocalPosition.y;
        heroInputData.positionZ = m_battleEngine.mainPlayerHero.LocalPosition.z + UnityEngine.Random.Range(-10, 10);
        heroInputData.aiClass = Battle.Engine.AIClass.MMO_OTHER;
        playerData.heroDatas.Add(heroInputData);//目前通过input强制加载给大伙的AI

        EnginePlayer ep;//记录
        m_netReceiveManger.AddAndPushEnginePlayer(playerData, out ep);
        eps.Add(ep);
    }
    /// <summary>
    /// Removes every player in `eps` from the room and the view, destroys it, then empties the
    /// list.
    /// </summary>
    void DeleteHero(long guid)
    {
        foreach (EnginePlayer ep in eps)
        {
            m_battleEngine.roomData.PlayerExitBattle(ep);
            m_battleView.DeleteRemoteCharactor(ep.mainHero.guid);
            ep.Destroy();
        }
        eps.Clear();

    }

    #endregion

    #region 刷新队伍

    /// <summary>
    /// Team data is requested only in MMO and dragon-treasure battles.
    /// </summary>
    public void RefreshTeam()
    {
        if (battleType == DictBattleTypeEnum.MMO || battleType == DictBattleTypeEnum.DragonTreasure)
        {

            TeamManager.Instance.SendGetTeam();
        }
    }
    #endregion

    #region 刷新任务

    /// <summary>
    /// Only MMO battles get the task refresh timer. The old timer is destroyed before a new one is
    /// set up.
    /// </summary>
    public void InitTaskRefreshTimer()
    {
        if (battleType == DictBattleTypeEnum.MMO)
        {
            TaskManager.Instance().DestoryTaskRefreshTimer();
            TaskManager.Instance().InitTaskRefreshTimer();
        }
    }
    #endregion
    #region 主动交互点

    /// <summary>
    /// Checks run in order, and the first that fails stops the transfer: transfers enabled,
    /// collider is the main hero, gate task finished, target scene downloaded, player level high
    /// enough, no route active. Example: a scene with enter_level 30 and a level-25 player shows
    /// the level message and stays.
    /// </summary>
    public void OnCollideTransferGate(ViewActor va, int id)
    {
        if (!m_transferEnable)
            return;
        if (va.instHeroData.guid != m_battleView.MainHeroGUID)
        {
            if (Debug.logger.logEnabled) LogFact.Inst().LogMsg("Collide Gate Not Main Hero " + Instance.time);
            return;
        }
        // The gate task id comes from common config. If it is unfinished, the task title is shown,
        // when the task row exists.
        int id2 = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.TransferTaskId);
        if (!TaskManager.Instance().isTaskFinished(id2))
        {
            DictTaskBase.Model taskmode = DictDataManager.Instance.dictTaskBase.GetModel(id2);
            if (taskmode != null)
                BoxManager.intance.CreatPopMsgBox(taskmode.title + LanguageManager.Instance.GetText("CommonLangue", "notask"));
            return;
        }
        DictSceneExchange.Model sceneExchange = DictDataManager.Instance.dictSceneExchange.GetModel(id);
        DictScene.Model sceneModel = DictDataManager.Instance.dictScene.GetModel(sceneExchange.target_sence_id);
        // An undownloaded scene returns without any message.
        if (!AssetExpandUpdateManager.Instance.IsSceneDownloadOK(sceneModel.sence_res_id))
        {
            return;
        }
        if (sceneModel.enter_level > UserManager.Instance.CurPlayer.Level)
        {
            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("CommonLangue", "levelgo") + sceneModel.enter_level + LanguageManager.Instance.GetText("CommonLangue", "levelcanenter"));
            return;
        }
        
        if (RouteManager.Inst.CurItem != null)//路径寻访时 过滤
            return;
        Instance.RequestChangeMmoScene(sceneExchange.target_sence_id, CSLeaveScene.LeaveReason.TRANSFER_GATE,0);
    }
    #endregion
}

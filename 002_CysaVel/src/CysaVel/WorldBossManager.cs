/*
 * Tracks the world boss event for the player: start and end times, kill state, boss HP, the damage
 * ranking, and the notice and red-dot state, all fed by server messages and read by the UI. Timing
 * properties recompute from ServerTimerTool.ServerUtcNow and world boss config rows on each read,
 * so they change without any update call. InitData must run first, and all times are milliseconds.
 * Entry, lottery and kill checks go out over MainSocketController. Only the entry check has a
 * handler here, which either moves to the boss scene or marks the event over.
 */
using System;
using System.Collections.Generic;
using CysaVel.PB;
using CysaVel.UI;

namespace CysaVel
{
    /// <summary>
    /// 世界BOSS
    /// </summary>
    public class WorldBossManager
    {
        /// <summary>
        /// Constant id handed out by ObjGUIID.
        /// </summary>
        private const int m_objGuiid = 1;


        static WorldBossManager m_instance = null;
        private long m_StartTime;//开始时间，毫秒
        private long m_EndTime;//结束时间，毫秒
        private bool m_Iskiiled;//世界BOSS是否被杀害了
        private int m_myTotalHurt;
        private float m_bossLeftHp;
        private float m_bossTotalHp;
        /// <summary>
        /// Created up front and refilled in place by WorldBossRankPush, so a reference already held
        /// by the UI sees the new entries.
        /// </summary>
        private List<WorldBossPlayerSimpleInfo> m_hurtRankList = new List<WorldBossPlayerSimpleInfo>();
        /// <summary>
        /// Single-subscriber slot: setting RankPushCallback replaces any earlier callback.
        /// </summary>
        private Void_Void m_rankPushCallback;
        private WorldBossBattleResultInfo m_WorldBossResult;//世界BOSS 结算的参与奖励数据和伤害排名信息
        private bool m_lotteryFirst = true;//运营活动红颜料标示
        private TipRedState m_tipRed_state = TipRedState.Unkown;
        /// <summary>
        /// Starting at -1 means the first poll can fire only on an exact match, for notice times of
        /// 0 or more.
        /// </summary>
        private long m_lastNoticeDonwTimes = -1;//上次检查公告时的剩余时间，毫秒
        public WorldBossManager()
        { 
        
        }

        public static WorldBossManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new WorldBossManager();
                    m_instance.Init();
                }
                return m_instance;
            }
        }

        public static void Release()
        {
            if (m_instance != null)
            {
                m_instance.Destory();
            }
            m_instance = null;
        }

        void Init()
        {

        }

        void Destory()
        {

        }

        public int ObId
        {
            get
            {
                int iObId = 0;
                // Config values are strings in nameValue and are parsed on each read; the indexer
                // requires the row to exist.
                DictWorldBossConfig.Model model = DictDataManager.Instance.dictWorldBossConfig.Dict[(int)DictWorldBossConfigEnum.ObstacleId];
                iObId = Convert.ToInt(model.nameValue);
                return iObId;
            }
        }

        /// <summary>
        /// 世界BOSS生成的GUID号
        /// </summary>
        public int ObjGUIID
        {
            get
            {
                return m_objGuiid;
            }
        }

        public DictScenePointManager.Model ObjPosModel
        {
            get
            {
                // Resolves the scene's resource id first, because scene points are keyed by
                // resource id plus point id.
                DictScene.Model sceneModel = DictDataManager.Instance.dictScene.GetModel(SceneId);
                int iPointId = 0;
                DictWorldBossConfig.Model model = DictDataManager.Instance.dictWorldBossConfig.Dict[(int)DictWorldBossConfigEnum.ObstaclePosition];
                iPointId = Convert.ToInt(model.nameValue);
                DictScenePointManager.Model modelPoint = DictScenePointManager.Instance.GetModel(sceneModel.sence_res_id, iPointId);

                return modelPoint;
            }
        }

        public int SceneId
        {
            get
            {
                int iSceneId = 0;
                DictWorldBossConfig.Model model = DictDataManager.Instance.dictWorldBossConfig.Dict[(int)DictWorldBossConfigEnum.WorldBossSceneId];
                iSceneId = Convert.ToInt(model.nameValue);
                return iSceneId;
            }

        }

        /// <summary>
        /// 是否世界Boos等待战斗
        /// </summary>
        public bool IsWaitBattle
        {
            get
            {
                long now = ServerTimerTool.ServerUtcNow;
                long pastimes = now - m_StartTime;//当前以过时间
                long prepareTime = GetBattlePrepareTime();
                // True while less than the battle wait time has passed since the start. For
                // example, a wait of 60000 ms with 45000 ms elapsed gives true.
                return prepareTime > pastimes ;
            }
        }

        /// <summary>
        /// 世界Boos等待战斗时间
        /// </summary>
        public long WaitTime
        {
            get
            {
                long now = ServerTimerTool.ServerUtcNow;
                long pastimes = now - m_StartTime;//当前以过时间
                long prepareTime = GetBattlePrepareTime();
                // Milliseconds left before fighting may begin; the value goes negative once the
                // wait is over.
                return (prepareTime - pastimes);
            }
        }

        /// <summary>
        /// 世界BOSS等待时间
        /// </summary>
        public string BattleWaitTimeDecs
        {
            get
            {
                string txt = string.Empty;
                if (IsWaitBattle)
                {
                    long now = ServerTimerTool.ServerUtcNow;
                    long pastimes = now - m_StartTime;//当前以过时间
                    long prepareTime = GetBattlePrepareTime();
                    // Converted to seconds for the formatter, so 125000 ms left passes 125.
                    int donwTimes = (int)(prepareTime - pastimes);
                    txt = UICommon.DivisionTimeDescFormat_Minute(donwTimes / 1000,":");
                }

                return txt;
            }
        }

        public long StartTime
        {
            get
            {
                return m_StartTime;
            }
        }

        public long EndTime
        {
            get
            {
                return m_EndTime;
            }
        }

        public WorldBossBattleResultInfo WorldBossResult
        {
            get { return m_WorldBossResult; }
            set { m_WorldBossResult = value; }
        }

        public string DonwTimeDecs
        {
            get
            {
                string txt = string.Empty;
                long serverTime = ServerTimerTool.ServerUtcNow;
                // Both phases are measured as time left until the end. The fight window is end
                // minus start, and the prepare phase is the PrepareTime just before that window.
                long startToEndtimes = m_EndTime - m_StartTime;
                long donwTimes = m_EndTime - serverTime;
                long donwTimesPrepare = startToEndtimes + GetPrepareTime(); ;
                if (donwTimes >= 0)
                {
                    // Prepare phase: shows the time left until the fight window opens. For
                    // example, with a 1800000 window, 600000 prepare and 2100000 left, it shows
                    // 300 seconds. An hour or more uses the hour format.
                    if (donwTimes <= donwTimesPrepare && donwTimes >= startToEndtimes)//显示准备攻城时间
                    {
                        int donwTimeTemp = (int)(donwTimes - startToEndtimes) / 1000;
                        if (donwTimeTemp / 3600 > 0)
                        {
                            txt = UICommon.DivisionTimeDescFormat(donwTimeTemp, ":");
                        }
                        else
                        {
                            txt = UICommon.DivisionTimeDescFormat_Minute(donwTimeTemp, ":");
                        }
                    }

                    // During the fight window, the time left until the end is wrapped in red color
                    // tags. Before the prepare phase or after the end, the text stays empty.
                    if (donwTimes < startToEndtimes)//显示正常结束时间  红色
                    {
                        if (donwTimes / 1000 / 3600 > 0)
                        {
                            txt = "[ff0000]" + UICommon.DivisionTimeDescFormat((int)donwTimes / 1000, ":") + "[-]";
                        }
                        else
                        {
                            txt = "[ff0000]" + UICommon.DivisionTimeDescFormat_Minute((int)donwTimes / 1000, ":") + "[-]";
                        }
                    }
                }
                else
                {
                    txt = string.Empty; 
                }
                return txt;
            }

        }

        /// <summary>
        /// 0 正常结束  1 倒数阶段， 2 活动开始阶段  4，世界BOSS死亡
        /// </summary>
        public int WorldBossStage
        {
            get
            {
                int iTempStage = 0;
                // A kill overrides all timing and gives WorldBossState.HaveDie.
                if (m_Iskiiled)                                                                                                                                                  
                {
                    iTempStage = WorldBossState.HaveDie;//杀害了
                }
                else
                {
                    long serverTime = ServerTimerTool.ServerUtcNow;
                    long startToEndtimes = m_EndTime - m_StartTime;
                    long donwTimes = m_EndTime - serverTime;
                    long donwTimesPrepare = startToEndtimes + GetPrepareTime(); ;

                    // Gives stage 2 inside the fight window and stage 1 within the prepare time
                    // before it; otherwise 0. For example, with a 1800000 window, 600000 prepare
                    // and 2000000 left, the result is 1. Exactly 1800000 left also counts as 1.
                    if (donwTimes > 0 && startToEndtimes > donwTimes)  //活动开始时间
                    {
                        iTempStage = 2;
                    }
                    else if (donwTimes > 0 && donwTimesPrepare > donwTimes)//准备阶段
                    {
                        iTempStage = 1; 
                    }
                }

                return iTempStage;

            }

        }
 

        /// <summary>
        /// 是否需要打开活动公告界面
        /// </summary>
        public bool IsNeedOpenNoticePage()
        {
            bool isNeedOpen = false;
            if (IsKilled == false)
            {
                long serverTime = ServerTimerTool.ServerUtcNow;
                // The notice times count down to the fight's start (world_boss_config 19).
                long donwTimes = m_StartTime - serverTime;

                // Notice times are config seconds scaled to milliseconds. The countdown uses
                // m_StartTime, which already includes the 2000 ms added in InitData.
                List<long> noticeTime = GetPrepareNoticeTime();
                foreach (long noticetime in noticeTime)
                {

                    // Fires when the remaining time reaches a notice time, or has passed it since
                    // the previous poll.
                    if (donwTimes == noticetime || (m_lastNoticeDonwTimes > noticetime && donwTimes <= noticetime))
                    {
                        isNeedOpen = true;
                        break;
                    }
                }
                // Saved on every poll while the boss is alive, so a threshold fires as the
                // countdown crosses it. For example, with a 300000 notice, polls at 301000 and
                // then 299500 fire on the second.
                m_lastNoticeDonwTimes = donwTimes;
            }
            return isNeedOpen;
        }

        /// <summary>
        /// 是否世界BOSS杀死
        /// </summary>
        public bool IsKilled
        {
            get
            {
                return m_Iskiiled;
            }
            set
            {
                m_Iskiiled = value;
            } 
        }

        /// <summary>
        /// 总伤害
        /// </summary>
        public int MyTotalHurt
        {
            get
            {
                return m_myTotalHurt;
            }
        }

        /// <summary>
        /// 当前血量
        /// </summary>
        public float BossLeftHp
        {
            get
            {
                return m_bossLeftHp;
            }
        }
        
        /// <summary>
        /// 总血量
        /// </summary>
        public float BossTotalHp
        {
            get
            {
                return m_bossTotalHp;
            }
        }

        /// <summary>
        /// 伤害列表
        /// </summary>
        public List<WorldBossPlayerSimpleInfo> HurtRankList
        {
            get
            {
                return m_hurtRankList;
            }
        }

        public Void_Void RankPushCallback
        { 
            set
            {
                m_rankPushCallback = value;
            }
        }


        public bool LotteryFirst
        {
            get { return m_lotteryFirst; }
            set { m_lotteryFirst = value; }
        }


        public void InitData(WorldBossData data)
        {
            // A null message leaves the previous times and kill state untouched.
            if (data == null)
            {
                return;
            }
            // Shifts the server start time by 2000 ms, and every start-based countdown here uses
            // the shifted value.
            m_StartTime = data.startTime + 2000;
            m_EndTime = data.endTime;
            m_Iskiiled = data.isKilled;

        }

        /// <summary>
        /// Length of the prepare phase before the fight window, from BossPrepareTime and returned
        /// in milliseconds; DonwTimeDecs and WorldBossStage use it.
        /// </summary>
        public long GetPrepareTime()
        { 
            long iPareTime = 0;
            DictWorldBossConfig.Model model = DictDataManager.Instance.dictWorldBossConfig.Dict[(int)DictWorldBossConfigEnum.BossPrepareTime];
            iPareTime = Convert.ToLong(model.nameValue) * 1000; //秒
            return iPareTime;
        }

        /// <summary>
        /// Wait after the start before fighting may begin, from BossBattleWaitTime, in
        /// milliseconds; it drives IsWaitBattle, WaitTime and BattleWaitTimeDecs.
        /// </summary>
        public long GetBattlePrepareTime()
        {
            long iPareTime = 0;
            DictWorldBossConfig.Model model = DictDataManager.Instance.dictWorldBossConfig.Dict[(int)DictWorldBossConfigEnum.BossBattleWaitTime];
            iPareTime = Convert.ToLong(model.nameValue) * 1000; //秒
            return iPareTime;
        }

        public List<long> GetPrepareNoticeTime()
        { 
            List<long> timeList = new List<long>();
            DictWorldBossConfig.Model model = DictDataManager.Instance.dictWorldBossConfig.Dict[(int)DictWorldBossConfigEnum.PrepareNoticeTime];
            // The config holds comma-separated seconds, so 600,300,60 gives 600000, 300000 and
            // 60000 ms. long.Parse throws on an empty or non-numeric piece, including one left by
            // a trailing comma.
            string[] paramArray = model.nameValue.Split(',');
            foreach (string param in paramArray)
            {
                long time = long.Parse(param) * 1000;
                timeList.Add(time);
            }
            return timeList;
        }

        /// <summary>
        /// 进入活动副本
        /// </summary>
        public void EnterWorldBossBattle()
        {
            // Entry goes through a server check first, and OnSendIsCanEnterWorldBoss decides
            // whether to switch scenes.
            SendIsCanEnterWorldBoss(new Ipacket.PacketHandler(OnSendIsCanEnterWorldBoss));
        }

        /// <summary>
        /// 世界BOSS抽奖
        /// </summary>
        public void WorldBossLottery()
        {
            CSWorldBossLottery msg = new CSWorldBossLottery();
            // Sends the player's country type and passes only the expected reply op code, with no
            // handler.
            msg.countryType = (int)UserManager.Instance.CurPlayer.MyCountryInfo.CountryType;
            MainSocketController.Instance.Send(OpDefine.CSWorldBossLottery, msg, OpDefine.SCWorldBossLottery);
        }


        /// <summary>
        /// 判断是否可以进入世界BOSS场景
        /// </summary>
        public void SendIsCanEnterWorldBoss(Ipacket.PacketHandler excuteEnent)
        {
            CSCheckWorldBossEnter msg = new CSCheckWorldBossEnter();
            MainSocketController.Instance.Send(OpDefine.CSCheckWorldBossEnter, msg, OpDefine.SCCheckWorldBossEnter, excuteEnent); ;
        }

        uint OnSendIsCanEnterWorldBoss(object ipacket,bool success)
        {
            if (success)
            {
                SCCheckWorldBossEnter recvMsg = (SCCheckWorldBossEnter)ipacket;
                // A refusal is treated as the event being over. Setting IsKilled moves
                // WorldBossStage to HaveDie, stops notices and hides the red dot, and a localized
                // message box opens.
                if (recvMsg.canEneter)
                {
                    SceneManager.Instance.RequestLeaveMmoSceneToWorldBoss();
                }
                else
                {
                    IsKilled = true;
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("worldboss", "avtiveOver"));

                }


            }
            // Returns 0 on success and failure alike; a failed reply does nothing here.
            return 0;
        }

        public void SendGetWorldBossIsSkilled(int country)
        {
            CSGetWolrdBossIsKilled msg = new CSGetWolrdBossIsKilled();
            msg.countryType = (int)UserManager.Instance.CurPlayer.MyCountryInfo.CountryType;
            MainSocketController.Instance.Send(OpDefine.CSGetWolrdBossIsKilled, msg, OpDefine.SCWorldBossIsKilled);
        }


        /// <summary>
        /// Overwrites both HP values only. MyTotalHurt and the ranking come from WorldBossRankPush
        /// instead.
        /// </summary>
        public void InitWorldBossHurt(SCWorldBossHurtData msg)
        {
            m_bossLeftHp = msg.bossLeftHp;
            m_bossTotalHp = msg.bossTotalHp;
        }

        public void WorldBossRankPush(SCWorldBossRankSmart msg)
        {
            if (m_hurtRankList == null)
            {
                m_hurtRankList = new List<WorldBossPlayerSimpleInfo>();
            }
            // Each push replaces the whole ranking, in server order, and the player's total
            // damage, then notifies the single registered callback.
            m_hurtRankList.Clear();
            m_myTotalHurt = msg.myTotalHurt;
            for (int i = 0; i < msg.playerHurtRank.Count; i++)
            {
                WorldBossPlayerSimpleInfo info = new WorldBossPlayerSimpleInfo();
                info.InitData(msg.playerHurtRank[i]);
                m_hurtRankList.Add(info);
            }

            if (m_rankPushCallback != null)
            {
                m_rankPushCallback();
            }
        }

        public TipRedState GetTipRedState()
        {
            // A locked module always hides the red dot and leaves the stored state untouched.
            if (ModuleManager.Instance.IsUnlock(DictModuleEnum.World_BOSS) == false)
            {
                return TipRedState.Hide;
            }
            // Recomputed on each call, so the result follows the current time.
            UpdateTipRedState();
            return m_tipRed_state;
        }

        public void UpdateTipRedState()
        {
            m_tipRed_state = TipRedState.Hide;
            // Shown only in stage 1 or 2; stage 0 or a dead boss hides it.
            if (WorldBossStage != 0 && WorldBossStage != WorldBossState.HaveDie)
            {
                m_tipRed_state = TipRedState.Show;
            }
        }
    }
}

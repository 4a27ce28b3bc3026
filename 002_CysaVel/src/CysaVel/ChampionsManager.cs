/*
 * Client-side singleton for the champions contest, which sends HTTP requests through NetManager
 * and keeps the results. Each public Request method wraps the caller's LogicDelegate and custom
 * object in a NetCustom. A SendHttp method then builds the CS message and names an On or Resp
 * handler. On success the handler reads the SC body, updates shared state such as m_championsInfo,
 * m_applyType, the gamble info or the lineup info, and calls the delegate with 0 and a payload; on
 * failure it passes to LogicCommon.HandleNetError. The main-entry response creates
 * m_championsInfo, which the report, playback and elimination paths then read.
 */
using System;
using System.Collections.Generic;
using CysaVel.PB;
using CysaVel.UI;
using Battle;

namespace CysaVel
{
    public class ChampionsManager
    {
         /// <summary>
         /// Summary of the player's contest record built from SCGetChampionHuiGuInfo: wins, losses,
         /// points, rank and the fight records.
         /// </summary>
         public class ReviewInfo
        {
            public int winNum;
            public int loseNum;
            public int points;
            public int rank;
            public List<OneFightInfo> records = new List<OneFightInfo>();
        }

        private static ChampionsManager m_instance;
        /// <summary>
        /// Passed as the wait-layer flag for the main-entry, not-started, point-race and
        /// elimination requests; the other requests pass their own flag. Set through
        /// IsShowWaitLayer.
        /// </summary>
        private bool m_isShowWaitLayer = true;
        private ChampionsInfo m_championsInfo;
        private ChampionsGambleInfo m_championGambleinfo;
        /// <summary>
        /// Contest window in server milliseconds, set by InitStartEndTime and read by
        /// ChampionIsBegin and ChampionTimeDecs.
        /// </summary>
        private long m_startTime;
        private long m_endTime;
        /// <summary>
        /// Taken from the main-entry response and exposed through FightEndTime.
        /// </summary>
        private long m_fightEndTime;
        private long m_fightStartTime;
        public ChampionsRuleInfo championsRuleInfo = new ChampionsRuleInfo();
     
        /// <summary>
        /// The current player's own lineup, created in Init. It is overwritten by a lineup response
        /// only when that response is for the current player, and updated after each save.
        /// </summary>
        private ChampionsZhenRongInfo m_championsZhengRongInfo;
        private ChampionsApplyType m_applyType;       //  报名类型       1：可以报名   2：已经报名 3：不能报名   
        private long m_applyEndTime;                  //  报名截止时间戳
        private int m_applyMax;                       //  报名上限人数
        private int m_curApplyNum;                    //  当前报名人数
        /// <summary>
        /// Replaced by each elimination response and sorted by index there.
        /// </summary>
        private List<ChampionsBaQiangReplayerInfo> m_replayerInfos;
        /// <summary>
        /// Sent as the step of the point-race report request, so callers set it before
        /// RequestChampionsPointRace.
        /// </summary>
        public int step = 0;
        /// <summary>
        /// Rebuilt by every schedule response, whether or not it succeeded.
        /// </summary>
        public MyScheduleData m_myScheduleData;
        
        /// <summary>
        /// Lazy creation runs Init, so ChampionsZhenRongInfo is never null once the instance
        /// exists.
        /// </summary>
        public static ChampionsManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new ChampionsManager();
                    m_instance.Init();
                }

                return m_instance;
            }
        }

        /// <summary>
        /// Destory only releases the gamble info's candidate list before the instance is dropped.
        /// </summary>
        public static void Release()
        {
            if (m_instance != null)
            {
                m_instance.Destory();
            }
            m_instance = null;
        }


        #region 初始化信息
        private void Init()
        {
            m_championsZhengRongInfo = new ChampionsZhenRongInfo();
        }

        private void Destory()
        {
            ReleaseChampionGambleInfo();
        }
        
        public ChampionsInfo ChampionsInfo
        {
            get
            {
                return m_championsInfo;
            }
        }

        public ChampionsGambleInfo ChampionsGambleInfo
        {
            get
            {
                return m_championGambleinfo;
            }
        }

        /// <summary>
        /// True only when the module is unlocked and server time lies in the half-open window from
        /// m_startTime to m_endTime.
        /// </summary>
        public bool ChampionIsBegin
        {
            get
            {
                bool isLabel = false;
                if(ModuleManager.Instance.IsUnlock(DictModuleEnum.WULIN_ZHENBA))
                {
                    long curTime = ServerTimerTool.ServerUtcNow;
                    if(curTime >= m_startTime && curTime < m_endTime)
                    {
                        isLabel = true;
                    }
                }
                
                return isLabel;
            }
        }

        /// <summary>
        /// Time left in the contest window as text, empty outside the window. Milliseconds are
        /// turned into seconds, and a whole hour or more picks the hour format: 5,400,000 ms gives
        /// 5400 s, and 5400 / 3600 = 1, so DivisionTimeDescFormat is used. 1,800,000 ms gives 1800
        /// s and 0 hours, so the minute format is used.
        /// </summary>
        public string ChampionTimeDecs
        {
            get
            {
                long curTime = ServerTimerTool.ServerUtcNow;
                string desc = string.Empty;
                if(curTime >= m_startTime && curTime < m_endTime)
                {
                    long time = m_endTime - curTime;
                    int second = (int)time / 1000;
                    if(((int)second / 3600) > 0)
                    {
                        desc = "[ff0000]" + UICommon.DivisionTimeDescFormat(second, ":") + "[-]";
                    }
                    else
                    {
                        desc = "[ff0000]" + UICommon.DivisionTimeDescFormat_Minute(second, ":") + "[-]";
                    }
                    
                    return desc;
                }
                else
                {
                    return desc;
                }
            }
        }

        public long StartTime
        {
            get{return m_startTime;}
        }

        public long FightEndTime
        {
            get{ return m_fightEndTime;}
        }

        public ChampionsZhenRongInfo ChampionsZhenRongInfo
        {
            get{ return m_championsZhengRongInfo;}
        }

        /// <summary>
        /// Like the other Request methods, it only packs the callback and custom object into a
        /// NetCustom; the response handler later hands the custom object back to the callback.
        /// </summary>
        public void RequestEnterChampions(LogicDelegate callBack, object customData = null)
        {
            NetCustom customSend = new NetCustom();
            customSend.customDelegate = callBack;
            customSend.customObj = customData;

			SendHttpEnterChampions(customSend);
        }

        public void RequestChampionsPlayback(long oneChampionsFightUid, LogicDelegate callBack, object customData = null)
        {
            NetCustom customSend = new NetCustom();
            customSend.customDelegate = callBack;
            customSend.customObj = customData;

            SendHttpRequestChampionsPlayback(oneChampionsFightUid, customSend);
        }

        public void RequesetChampionGambleInfo(LogicDelegate callBack, object customData = null)
        {
            NetCustom customSend = new NetCustom();
            customSend.customDelegate = callBack;
            customSend.customObj = customData;
            
            SendHttpRequsetChampionsGambleInfo(customSend);
        }

        public void RequestChampionGambleDone(long playerid, int isnormal, LogicDelegate callBack, object customData = null)
        {
            NetCustom customSend = new NetCustom();
            customSend.customDelegate = callBack;
            customSend.customObj = customData;
            
            SendHttpRequsetChampionsGambleDone(playerid, isnormal, customSend);
        }

        public void RequestUpdateGamblePlayerInfo(LogicDelegate callBack, object customData = null)
        {
            NetCustom customSend = new NetCustom();
            customSend.customDelegate = callBack;
            customSend.customObj = customData;
            
            SendUpdateGamblePlayerInfo(customSend);
        }

        /// <summary>
        /// Replaces any existing gamble info with a new object that only knows its betting window;
        /// its candidate list stays null until a gamble-info response arrives.
        /// </summary>
        public void InitChampionGambleTime(long startTime, long endtime)
        {
            m_championGambleinfo = new ChampionsGambleInfo();
            m_championGambleinfo.InitGambleActiveTime(startTime, endtime);
        }

        /// <summary>
        /// Drops only the candidate list; the gamble info object and its window are kept.
        /// </summary>
        public void ReleaseChampionGambleInfo()
        {
            if(m_championGambleinfo != null)
            {
                m_championGambleinfo.Release();
            }
        }

        /// <summary>
        /// Sets the window used by ChampionIsBegin and ChampionTimeDecs.
        /// </summary>
        public void InitStartEndTime(long start, long end)
        {
            m_startTime = start;
            m_endTime = end;
        }

        public void RequestChampionsZhenRong(long playerId, int raceType, int pageType, LogicDelegate callBack, object customData = null)
        {
            NetCustom customSend = new NetCustom();
            customSend.customDelegate = callBack;
            customSend.customObj = customData;

            SendHttpRequestChampionsZhenRong(playerId, raceType, pageType, customSend);
        }

        public void SaveChampionsZhenRong(List<ChapionsHero> infos, LogicDelegate callBack, object customData = null)
        {
            NetCustom customSend = new NetCustom();
            customSend.customDelegate = callBack;
            customSend.customObj = customData;

            SendHttpSaveChampionsZhenRong(infos, customSend);
        }

        #endregion

		#region 发送主消息  Http proto

        //HTTP ***********************  请求入口界面信息   ************************
		public void SendHttpEnterChampions(NetCustom custom)
        {
            CSMainChampions body = new CSMainChampions();
            // Uses the shared wait-layer flag, unlike most other requests here, which pass true.
            NetManager.Instance.SendHttp(OpDefine.CSMainChampions, body, OnSendHttpEnterChampions, custom, m_isShowWaitLayer, true);
        }
		
		/// <summary>
		/// On success, stores the fight end time and apply type and replaces m_championsInfo with a
		/// new object filled with the stage, the next and current fight times and the fight start
		/// time. The callback then receives that new object.
		/// </summary>
		public void OnSendHttpEnterChampions(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCMainChampions sCMainChampions = (SCMainChampions)receiveData.GetPacketBody(OpDefine.SCMainChampions);
				m_fightEndTime = sCMainChampions.fightEndTime;
                m_applyType = sCMainChampions.applyType;
                // 赋值
                m_championsInfo = new ChampionsInfo();
                m_championsInfo.SetChampionsFightType(sCMainChampions.step);
                m_championsInfo.SetNextFightTime(sCMainChampions.nextFightTime);
                m_championsInfo.SetCurFightTime(sCMainChampions.curFightTime);
                m_championsInfo.SetFightStartTime(sCMainChampions.fightStartTime);


                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, m_championsInfo, custom.customObj);
                }
                
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }
        //HTTP ***********************  ////////////////////   ************************

        
        //HTTP ***********************  请求战报信息回调   ************************
        public void SendHttpRequestChampionsPlayback(long oneChampionsFightUid, NetCustom custom)
        {
            CSChampionsPlayback body = new CSChampionsPlayback();
            body.oneFightUid = oneChampionsFightUid;

            NetManager.Instance.SendHttp(OpDefine.CSChampionsPlayback, body, OnSendRequestChampionsPlaybackCallBack, custom, true, true);
        }
        
        /// <summary>
        /// The callback runs before the playback data is stored, so it cannot read the new playback
        /// from ChampionsInfo at that point. Afterwards m_championsInfo is created if missing, with
        /// an error log, and the playback is stored. The scene is then told to start playback, and
        /// the champions page is registered to reopen.
        /// </summary>
        public void OnSendRequestChampionsPlaybackCallBack(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCChampionsPlayback sCChampionsPlayback = (SCChampionsPlayback)receiveData.GetPacketBody(OpDefine.SCChampionsPlayback);

                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, null, custom.customObj);
                }
                if(m_championsInfo == null)
                {
                    m_championsInfo = new ChampionsInfo();
                    LogFact.Inst().LogError("OnSendRequestChampionsPlaybackCallBack() ChampionsInfo null! The reason is not Request CSMainChampions or Request Exception!!!");
                }
                m_championsInfo.SetChampionsBattlePlaybackInfo(sCChampionsPlayback);

                //通知战斗场景
                SceneManager.Instance.RequestChampionsPlayback();
                //有模块需要打開 进入自己
                UIPageNeedOpenManager.Instance.SetNeedToPageData(NeedUpType.CHAMPIONS, null, false);
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }
        //HTTP ***********************  ////////////////////   ************************
        
        private void SendHttpRequsetChampionsGambleInfo(NetCustom custom)
        {
            CSGetChampionsGamble body = new CSGetChampionsGamble();
            NetManager.Instance.SendHttp(OpDefine.CSGetChampionsGamble, body, OnSendHttpRequsetChampionsGambleInfo, custom, true, true);
        }

        /// <summary>
        /// Creates the gamble info if the not-started response never did, so this path works on its
        /// own. The candidate list is then rebuilt from the response.
        /// </summary>
        private void OnSendHttpRequsetChampionsGambleInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCGetChampionsGamble sGGetChampionsGamble = (SCGetChampionsGamble)receiveData.GetPacketBody(OpDefine.SCGetChampionsGamble);

                if(m_championGambleinfo == null)
                {
                    m_championGambleinfo = new ChampionsGambleInfo();
                }
                m_championGambleinfo.InitChampionsGambleInfo(sGGetChampionsGamble);

                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, null, custom.customObj);
                }

            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        private void SendHttpRequsetChampionsGambleDone(long playerid, int isnormal, NetCustom custom)
        {
            CSChampionsGambleDone body = new CSChampionsGambleDone();
            body.isNormal = isnormal;
            body.playerid = playerid;
            NetManager.Instance.SendHttp(OpDefine.CSChampionsGambleDone, body, OnSendHttpRequsetChampionsGambleDone, custom, true, true);
        }

        /// <summary>
        /// Updates the bet flag, the candidate rates and the chosen player only when gamble info
        /// exists; otherwise it logs an error. The callback runs in both cases.
        /// </summary>
        private void OnSendHttpRequsetChampionsGambleDone(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCChampionsGambleDone sGGetChampionsGamble = (SCChampionsGambleDone)receiveData.GetPacketBody(OpDefine.SCChampionsGambleDone);

                if(m_championGambleinfo != null)
                {
                    m_championGambleinfo.SetIsGamble(sGGetChampionsGamble.isGamble);
                    m_championGambleinfo.UpdateGambleAllSimpleInfo(sGGetChampionsGamble.gamblesimpleInfo);
                    m_championGambleinfo.GamblePlayerId = sGGetChampionsGamble.gamblePlayerid;
                }
                else
                {
                    LogFact.Inst().LogError(" 下注信息都不存在   怎么能下注呀");
                }

                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, null, custom.customObj);
                }

            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }

        }


        //刷新下注玩家信息 play
        private void SendUpdateGamblePlayerInfo(NetCustom custom)
        {
            CSRefrehsChampionsGamble body = new CSRefrehsChampionsGamble();
            NetManager.Instance.SendHttp(OpDefine.CSRefrehsChampionsGamble, body, OnSendUpdateGamblePlayerInfo, custom, true, true);
        }

        /// <summary>
        /// Refreshes candidate rank data by rank match when gamble info exists, otherwise logs an
        /// error; the callback runs in both cases.
        /// </summary>
        private void OnSendUpdateGamblePlayerInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCRefrehsChampionsGamble sGGetChampionsGamble = (SCRefrehsChampionsGamble)receiveData.GetPacketBody(OpDefine.SCRefrehsChampionsGamble);

                if(m_championGambleinfo != null)
                {
                    m_championGambleinfo.UpdateGambleAllSimpleInfo(sGGetChampionsGamble.gamblesimpleInfo);
                }
                else
                {
                    LogFact.Inst().LogError(" 下注信息都不存在   怎么能刷新呀");
                }

                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, null, custom.customObj);
                }

            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        //HTTP ***********************  请求阵容信息 ************************
		public void SendHttpRequestChampionsZhenRong(long playerId, int raceType, int pageType, NetCustom netCustom)
        {
            // stepType carries the race-type argument and uiType the page-type argument.
            CSRequestChampionsZhenRong body = new CSRequestChampionsZhenRong();
            body.playerId = playerId;
            body.stepType = raceType;
            body.uiType = pageType;

            NetManager.Instance.SendHttp(OpDefine.CSRequestChampionsZhenRong, body, OnSendHttpRequestChampionsZhenRong, netCustom, true, true);
        }

		/// <summary>
		/// The shared ChampionsZhenRongInfo is overwritten only when the response's player is the
		/// current user. The callback always gets its own freshly built instance, so viewing
		/// another player's lineup leaves the stored one alone.
		/// </summary>
		public void OnSendHttpRequestChampionsZhenRong(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
				SCRequestChampionsZhenRong sCRequestChampionsZhenRong = (SCRequestChampionsZhenRong)receiveData.GetPacketBody(OpDefine.SCRequestChampionsZhenRong);
				
                if (sCRequestChampionsZhenRong.player.playerId == UserManager.Instance.CurPlayer.Uid)
                {
                    this.ChampionsZhenRongInfo.InitData(sCRequestChampionsZhenRong);
                }

                ChampionsZhenRongInfo championsZhenRongInfo = new ChampionsZhenRongInfo();
                championsZhenRongInfo.InitData(sCRequestChampionsZhenRong);

                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, championsZhenRongInfo, custom.customObj);
                }
            }
            else
            {
				LogicCommon.HandleNetError(receiveData, custom);
            }
        }
        //HTTP ***********************  ////////////////////   ************************

        //HTTP ***********************  保存阵容信息 ************************
		public void SendHttpSaveChampionsZhenRong(List<ChapionsHero> infos, NetCustom netCustom)
        {
            // Each hero is converted with ChapionsHero.GeneratePBChapionsHero and added in the
            // given order.
            CSSaveChampionsZhenRong body = new CSSaveChampionsZhenRong();
            for(int i = 0; i < infos.Count; i++)
            {
                ChampionHeroInfo zhenRongInfo = ChapionsHero.GeneratePBChapionsHero(infos[i]);
                body.zhenRongHeros.Add(zhenRongInfo);
            }
		    NetManager.Instance.SendHttp(OpDefine.CSSaveChampionsZhenRong, body, OnSendHttpSaveChampionsZhenRong, netCustom, true, true);
        }

		/// <summary>
		/// After a save, the shared lineup is updated from the returned heroes and the delegate is
		/// called. Then, if any exchange callback is registered, the heroes on the posts that
		/// belong to the stored battle stage are collected and passed to it.
		/// </summary>
		public void OnSendHttpSaveChampionsZhenRong(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCSaveChampionsZhenRong sCSaveChampionsZhenRong = (SCSaveChampionsZhenRong)receiveData.GetPacketBody(OpDefine.SCSaveChampionsZhenRong);

                this.ChampionsZhenRongInfo.UpdateData(sCSaveChampionsZhenRong.jiFenZhenRongHeros);

                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, null, custom.customObj);
                }

                // The exchange callbacks are skipped when none are registered; otherwise they are
                // always invoked, even with an empty list.
                if(m_callback != null)
                {
                    List<InstPlayerHero> list = new List<InstPlayerHero>();
                    for(int i=0; i<sCSaveChampionsZhenRong.jiFenZhenRongHeros.Count; i++)
                    {
                        // The stage is the same on every pass of the loop; only the hero's post
                        // decides inclusion.
                        switch((CysaVel.PB.ChampionsFightType)(m_championsZhengRongInfo.BattleStage))
                        {
                            case CysaVel.PB.ChampionsFightType.NoStart :
                                // Before the contest starts, only the first post counts.
                                if(sCSaveChampionsZhenRong.jiFenZhenRongHeros[i].postTyp == ChampionsZhenRongPostType.OnePost)
                                {
                                    if(sCSaveChampionsZhenRong.jiFenZhenRongHeros[i].playerHero != null)
                                    {
                                        list.Add(sCSaveChampionsZhenRong.jiFenZhenRongHeros[i].playerHero);
                                    }
                                }
                                break;

                            case CysaVel.PB.ChampionsFightType.JiFenSaiOne :
                            case CysaVel.PB.ChampionsFightType.JiFenSaiTwo :
                            case CysaVel.PB.ChampionsFightType.JiFenSaiThree :
                            case CysaVel.PB.ChampionsFightType.JiFenSaiFour :
                            case CysaVel.PB.ChampionsFightType.JiFenSaiFive :
                            case CysaVel.PB.ChampionsFightType.JiFenSaiSix :
                            case CysaVel.PB.ChampionsFightType.JiFenSaiSeven :
                                // In the seven point stages the stage number is compared with the
                                // post's integer value: at stage 3, only heroes whose post value
                                // is 3 are kept.
                                if(m_championsZhengRongInfo.BattleStage == (int)sCSaveChampionsZhenRong.jiFenZhenRongHeros[i].postTyp)
                                {
                                    if(sCSaveChampionsZhenRong.jiFenZhenRongHeros[i].playerHero != null)
                                    {
                                        list.Add(sCSaveChampionsZhenRong.jiFenZhenRongHeros[i].playerHero);
                                    }
                                }
                                break;

                            case CysaVel.PB.ChampionsFightType.BaQiangSai :
                                // The eight-player stage uses posts one and two, the four-player
                                // stage three and four, and the final five and six.
                                if(sCSaveChampionsZhenRong.jiFenZhenRongHeros[i].postTyp == ChampionsZhenRongPostType.OnePost || 
                                sCSaveChampionsZhenRong.jiFenZhenRongHeros[i].postTyp == ChampionsZhenRongPostType.TwoPost)
                                {
                                    if(sCSaveChampionsZhenRong.jiFenZhenRongHeros[i].playerHero != null)
                                    {
                                        list.Add(sCSaveChampionsZhenRong.jiFenZhenRongHeros[i].playerHero);
                                    }
                                }
                                break;

                            case CysaVel.PB.ChampionsFightType.SiQiangSai :
                                if(sCSaveChampionsZhenRong.jiFenZhenRongHeros[i].postTyp == ChampionsZhenRongPostType.ThreePost || 
                                sCSaveChampionsZhenRong.jiFenZhenRongHeros[i].postTyp == ChampionsZhenRongPostType.FourPost)
                                {
                                    if(sCSaveChampionsZhenRong.jiFenZhenRongHeros[i].playerHero != null)
                                    {
                                        list.Add(sCSaveChampionsZhenRong.jiFenZhenRongHeros[i].playerHero);
                                    }
                                }
                                break;

                            case CysaVel.PB.ChampionsFightType.JueSai :
                                if(sCSaveChampionsZhenRong.jiFenZhenRongHeros[i].postTyp == ChampionsZhenRongPostType.FivePost ||
                                sCSaveChampionsZhenRong.jiFenZhenRongHeros[i].postTyp == ChampionsZhenRongPostType.SixPost)
                                {
                                    if(sCSaveChampionsZhenRong.jiFenZhenRongHeros[i].playerHero != null)
                                    {
                                        list.Add(sCSaveChampionsZhenRong.jiFenZhenRongHeros[i].playerHero);
                                    }
                                }
                                break;

                            // Any other stage value adds nothing.
                            default :
                                break;
                        }
                    }
                    // Every action registered through ExchangeCallbackRegister receives the same
                    // list instance.
                    m_callback(list);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        #endregion

        public void OpenReview(LogicDelegate callBack, object customData = null)
        {
            NetCustom customSend = new NetCustom();
            customSend.customDelegate = callBack;
            customSend.customObj = customData;
            SendHttpOpenReview(customSend);
        }

        public void SendHttpOpenReview(NetCustom custom)
        {
            CSGetChampionHuiGuInfo body = new CSGetChampionHuiGuInfo();
            NetManager.Instance.SendHttp(OpDefine.CSGetChampionHuiGuInfo, body, ReceiveHttpOpenReview, custom, true, true);
        }

        /// <summary>
        /// Copies the response's records and the player's own wins, losses, points and rank into a
        /// new ReviewInfo for the callback; nothing is stored on the manager.
        /// </summary>
        public void ReceiveHttpOpenReview(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                var pb = (SCGetChampionHuiGuInfo)receiveData.GetPacketBody(OpDefine.SCGetChampionHuiGuInfo);
                var res = new ChampionsManager.ReviewInfo();
                res.records.AddRange(pb.records);
                res.winNum = pb.myWins;
                res.loseNum = pb.myLoses;
                res.points = pb.myPoints;
                res.rank = pb.myRank;

               
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, res, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }



        /// <summary>
        /// 报名类型    null：初始状态   1：可以报名   2：已经报名 3：不能报名  
        /// </summary>
        /// <value>The type of the apply.</value>
        public ChampionsApplyType ApplyType
        {
            get{return m_applyType;}
        }

        /// <summary>
        /// 报名截止时间
        /// </summary>
        /// <value>The apply end time.</value>
        public long ApplyEndTime
        {
            get{return m_applyEndTime;}
        }

        /// <summary>
        /// 报名人数上限
        /// </summary>
        /// <value>The apply max.</value>
        public int ApplyMax
        {
            get{return m_applyMax;}
        }

        /// <summary>
        /// 当前已报名人数
        /// </summary>
        /// <value>The current apply number.</value>
        public int CurApplyNum
        {
            get{return m_curApplyNum;}
        }

        /// <summary>
        /// 八强赛 数据集
        /// </summary>
        public List<ChampionsBaQiangReplayerInfo> ReplayersInfo
        {
            get{return m_replayerInfos;}
        }

        /// <summary>
        /// Write-only; it affects requests sent after it is set.
        /// </summary>
        public bool IsShowWaitLayer
        {
            set { m_isShowWaitLayer = value; }
        }

        /// <summary>
        /// The response sets the apply fields, replaces the gamble info with its betting window,
        /// and passes the callback a list of player summaries.
        /// </summary>
        public void RequestChampionsNoStartInfo(LogicDelegate callBack, object customData = null)
        {
            NetCustom customSend = new NetCustom();
            customSend.customDelegate = callBack;
            customSend.customObj = customData;

            SendHttpChampionsNoStartInfo(customSend);
        }

        /// <summary>
        /// Sends the current value of step.
        /// </summary>
        public void RequestChampionsPointRace(LogicDelegate callBack, object customData = null)
        {
            NetCustom customSend = new NetCustom();
            customSend.customDelegate = callBack;
            customSend.customObj = customData;

            SendHttpChampionsPointRace(customSend);
        }
      
        /// <summary>
        /// Reads the stage from ChampionsInfo, so a main-entry response must already have set
        /// m_championsInfo.
        /// </summary>
        public void RequestChampionsEliminateRace(LogicDelegate callBack, object customData = null)
        {
            NetCustom customSend = new NetCustom();
            customSend.customDelegate = callBack;
            customSend.customObj = customData;

            SendHttpChampionsEliminateRace(customSend);
        }

        public void RequestApplyChampions(LogicDelegate callBack, object customData = null)
        {
            NetCustom customSend = new NetCustom();
            customSend.customDelegate = callBack;
            customSend.customObj = customData;

            SendHttpApplyChampions(customSend);
        }

        #region 发送Message协议
        /// <summary>
        /// 发送没开始武林争霸的消息
        /// </summary>
        public void SendHttpChampionsNoStartInfo(NetCustom custom)
        {
            CSMainChampionsNoStart body = new CSMainChampionsNoStart();
            NetManager.Instance.SendHttp(OpDefine.CSMainChampionsNoStart, body, OnSendHttpChampionsNoStartInfo, custom, m_isShowWaitLayer,true);
        }

        /// <summary>
        /// 发送积分赛信息
        /// </summary>
        public void SendHttpChampionsPointRace(NetCustom custom)
        {
            CSChampionRequestZhanBao body = new CSChampionRequestZhanBao();
            // step is whatever the caller last assigned to the public field, 0 by default.
            body.step = step;
            NetManager.Instance.SendHttp(OpDefine.CSChampionRequestZhanBao, body, OnSendHttpChampionsReport, custom, m_isShowWaitLayer,true);
        }

        /// <summary>
        /// 发送淘汰赛信息
        /// </summary>
        public void SendHttpChampionsEliminateRace(NetCustom custom)
        {
            CSChampionReqestBaQiang body = new CSChampionReqestBaQiang();
            // The current stage enum becomes its integer from ChampionsFightTypeToInt before
            // sending.
            body.step = ChampionsFightTypeToInt(ChampionsInfo.ChampionsFightType);
            
            NetManager.Instance.SendHttp(OpDefine.CSChampionReqestBaQiang, body, OnSendHttpChampionsEliminateRace, custom, m_isShowWaitLayer,true);
        }

        /// <summary>
        /// 发送报名
        /// </summary>
        public void SendHttpApplyChampions(NetCustom custom)
        {
            CSApplyChampions body = new CSApplyChampions();
            NetManager.Instance.SendHttp(OpDefine.CSApplyChampions, body, OnSendHttpApplyChampions, custom, true,true);
        }
        #endregion


        #region 接收Message协议
        /// <summary>
        /// Stores the apply state, deadline, limit and current count, then resets the gamble info
        /// with the betting window from the same response. Each player in the response becomes a
        /// ChampionsPlayersSimpleInfo for the callback.
        /// </summary>
        public void OnSendHttpChampionsNoStartInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCMainChampionsNoStart sCMainChampionsNoStart = (SCMainChampionsNoStart)receiveData.GetPacketBody(OpDefine.SCMainChampionsNoStart);

                m_applyType = sCMainChampionsNoStart.canApply;
                m_applyEndTime = sCMainChampionsNoStart.applyEndTime;
                m_applyMax = sCMainChampionsNoStart.applyMax;
                m_curApplyNum = sCMainChampionsNoStart.curApplyNum;
                // 赋值下注活动时间
                InitChampionGambleTime(sCMainChampionsNoStart.StartGamleTime, sCMainChampionsNoStart.EndGamleTime);

                List<ChampionsPlayersSimpleInfo> list = new List<ChampionsPlayersSimpleInfo>();
                for (int i = 0; i < sCMainChampionsNoStart.championsPlayers.Count; i++)
                {
                    ChampionsPlayersSimpleInfo info = new ChampionsPlayersSimpleInfo();
                    info.InitData(sCMainChampionsNoStart.championsPlayers[i]);
                    list.Add(info);
                }

                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, list, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }
        
        /// <summary>
        /// Builds one ChampionsFightLogInfo per report entry for the callback. It also sets the
        /// stage on m_championsInfo from fightNum, which requires a prior main-entry response.
        /// </summary>
        public void OnSendHttpChampionsReport(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCChampionRequestZhanBao sCChampionRequestZhanBao = (SCChampionRequestZhanBao)receiveData.GetPacketBody(OpDefine.SCChampionRequestZhanBao);
                // 战报信息
                List<ChampionsFightLogInfo> list = new List<ChampionsFightLogInfo>();
                for (int i = 0; i < sCChampionRequestZhanBao.reportInfos.Count; i++)
                {
                    ChampionsFightLogInfo info = new ChampionsFightLogInfo();
                    info.InitData(sCChampionRequestZhanBao.reportInfos[i]);
                    list.Add(info);
                }
                m_championsInfo.SetChampionsFightType(sCChampionRequestZhanBao.fightNum);

                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, list, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }
        
        /// <summary>
        /// Player infos go to the callback, while the replayer list is kept on the manager.
        /// </summary>
        public void OnSendHttpChampionsEliminateRace(ReceivedPacket receiveData, bool bSuccess)
        {
           NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
               SCChampionReqestBaQiang sCChampionReqestBaQiang = (SCChampionReqestBaQiang)receiveData.GetPacketBody(OpDefine.SCChampionReqestBaQiang);
                List<ChampionsFightInfo> list = new List<ChampionsFightInfo>();
                for (int i = 0; i < sCChampionReqestBaQiang.playerInfos.Count; i++)
                {
                    ChampionsFightInfo info = new ChampionsFightInfo();
                    info.InitPlayerData(sCChampionReqestBaQiang.playerInfos[i]);
                    list.Add(info);
                }

                m_replayerInfos = sCChampionReqestBaQiang.replayerInfo;
                // Subtracting indices orders ascending: indices 5 and 2 give 3, so index 2 comes
                // first.
                m_replayerInfos.Sort((a,b)=>{
                    return a.index-b.index;
                });

                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, list, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }
        
        /// <summary>
        /// Only the apply state is updated from the response; the callback gets no payload.
        /// </summary>
        public void OnSendHttpApplyChampions(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCApplyChampions sCApplyChampions = (SCApplyChampions)receiveData.GetPacketBody(OpDefine.SCApplyChampions);

                m_applyType = sCApplyChampions.canApply;

                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, null, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }
        #endregion


        #region 淘汰赛
        /// <summary>
        /// Maps each stage to 0 through 10 in declaration order; any value not listed also yields
        /// 0, the same as NoStart.
        /// </summary>
        public int ChampionsFightTypeToInt(Battle.ChampionsFightType type)
        {
            int fightType = 0;
            switch(type)
            {
                case Battle.ChampionsFightType.NoStart:
                    fightType = 0;
                    break;
                case Battle.ChampionsFightType.JiFenSaiOne:
                    fightType = 1;
                    break;
                case Battle.ChampionsFightType.JiFenSaiTwo:
                    fightType = 2;
                    break;
                case Battle.ChampionsFightType.JiFenSaiThree:
                    fightType = 3;
                    break;
                case Battle.ChampionsFightType.JiFenSaiFour:
                    fightType = 4;
                    break;
                case Battle.ChampionsFightType.JiFenSaiFive:
                    fightType = 5;
                    break;
                case Battle.ChampionsFightType.JiFenSaiSix:
                    fightType = 6;
                    break;
                case Battle.ChampionsFightType.JiFenSaiSeven:
                    fightType = 7;
                    break;
                case Battle.ChampionsFightType.BaQiangSai:
                    fightType = 8;
                    break;
                case Battle.ChampionsFightType.SiQiangSai:
                    fightType = 9;
                    break;
                case Battle.ChampionsFightType.JueSai:
                    fightType = 10;
                    break;
            }

            return fightType;
        }
        #endregion

        #region 玩家日程与战斗结果
        public MyScheduleData MyScheduleData
        {
            get
            {
                return m_myScheduleData;
            }
        }

        /// <summary>
        /// Multicast delegate: registering the same action twice makes it run twice per save, and
        /// each removal takes off one registration.
        /// </summary>
        private Action<List<InstPlayerHero>> m_callback;
        public void ExchangeCallbackRegister(Action<List<InstPlayerHero>> action)
        {
            m_callback += action;
        }

        public void ExchangeCallbackRemove(Action<List<InstPlayerHero>> action)
        {
            m_callback -= action;
        }

        // 玩家进入日程表 自己战报
        public void MyScheduleReq(LogicDelegate callBack, object customData = null, int fightType = 0, bool isShowWaitLayer = true)
        {
            CSSelfChampionsSaiCheng body = new CSSelfChampionsSaiCheng();
            // 请求自己的战报供其他考虑
            if (fightType != 0)
            {
                body.step = fightType;
            }
            
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;

            NetManager.Instance.SendHttp(OpDefine.CSSelfChampionsSaiCheng, body, MyScheduleResp, custom, isShowWaitLayer,true);
        }

        /// <summary>
        /// The body is read and m_myScheduleData is rebuilt before the success check, so a failed
        /// reply still replaces the stored schedule. The callback runs only on success.
        /// </summary>
        private void MyScheduleResp(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            SCSelfChampionsSaiCheng sCSelfChampionsSaiCheng = (SCSelfChampionsSaiCheng)receiveData.GetPacketBody(OpDefine.SCSelfChampionsSaiCheng);
            m_myScheduleData = new MyScheduleData(sCSelfChampionsSaiCheng);
            if (bSuccess)
            {
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, sCSelfChampionsSaiCheng, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        // 玩家进入日程表 自己战报 结算
        public void GameResultReq(long lOneFightUid, LogicDelegate callBack, object customData = null)
        {
            CSRequestChampionsResult body = new CSRequestChampionsResult();
            body.oneFightUid = lOneFightUid;

            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;

            NetManager.Instance.SendHttp(OpDefine.CSRequestChampionsResult, body, GameResultResp, custom, true,true);
        }

        /// <summary>
        /// The result data is built before the success check but reaches the callback only on
        /// success.
        /// </summary>
        private void GameResultResp(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            SCRequestChampionsResult sCRequestChampionsResult = (SCRequestChampionsResult)receiveData.GetPacketBody(OpDefine.SCRequestChampionsResult);
            MyScheduleGameResultData data = new MyScheduleGameResultData(sCRequestChampionsResult);
            if (bSuccess)
            {
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, data, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        // 领取阶段宝箱
        public void GetRewardReq(int fightType, LogicDelegate callBack, object customData = null, bool isShowLayer = true)
        {
            CSOpenChampionsBox body = new CSOpenChampionsBox();
            body.fightType = fightType;

            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;

            NetManager.Instance.SendHttp(OpDefine.CSOpenChampionsBox, body, GetRewardResp, custom, isShowLayer, true);
        }

        /// <summary>
        /// Rewards are collected only when the body is present, so the callback receives an empty
        /// list when it is missing.
        /// </summary>
        private void GetRewardResp(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            SCOpenChampionsBox sCOpenChampionsBox = (SCOpenChampionsBox)receiveData.GetPacketBody(OpDefine.SCOpenChampionsBox);

            List<Reward> gifts = new List<Reward>();
            if (sCOpenChampionsBox != null)
            {
                for (int i = 0; i < sCOpenChampionsBox.rewards.Count; i++)
                {
                    Reward reward = new Reward(sCOpenChampionsBox.rewards[i]);
                    gifts.Add(reward);
                }
            }

            if (bSuccess)
            {
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, gifts, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        #endregion
    }
}

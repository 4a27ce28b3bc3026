/*
 * Runs the game-login step of the login flow. Enter touches a few managers, then sends a fixed
 * chain of HTTP and manager requests. Each success callback applies its response to global
 * managers and starts the next request: begin game, player info, tasks, chapters, main growth,
 * other growth, payment, black list, module switches, optional treasure and cross-server times,
 * statistics, and per-login config. The chain ends by switching to TcpLogin. A failed step just
 * returns, so the chain stops there and this state changes nothing further. The order matters,
 * because later callbacks read the CurPlayer that the player-info step builds.
 */
using UnityEngine;
using CysaVel;
using CysaVel.PB;

namespace CysaVel
{
    /// <summary>
    /// 游戏登陆（发送Http请求 登陆游戏）
    /// </summary>
    public class LoginState_GameLogin : LoginState
    {
        /// <summary>
        /// Set while the begin-game request is built, and read after player info arrives to decide
        /// which platform SDK events to submit.
        /// </summary>
        private bool m_isCreateActorLogin;//是否为创建佣兵之后登陆

        /// <summary>
        /// Send time in milliseconds, since ticks are 100 ns units and 10000 ticks make 1 ms. The
        /// begin-game callback reads it to estimate network delay.
        /// </summary>
        private long m_sendTime;

        /// <summary>
        /// The base state uses this id to identify the state as GameLogin.
        /// </summary>
        public LoginState_GameLogin()
        {
            m_stateId = (int)LoginStateEnum.GameLogin;
        }

        /// <summary>
        /// GameInit runs before the first request, so the managers it touches are reached before
        /// any response is applied.
        /// </summary>
        public override void Enter()
        {
            base.Enter();
            GameInit();
            SendHttpBeginGame();
        }


        /// <summary>
        /// 游戏登陆(根据选择的人物登陆游戏 选择人物发送过来的)
        /// </summary>
        private void SendHttpBeginGame()
        {
            // Taken just before the request is built, so the measured round trip includes the
            // whole send.
            m_sendTime = System.DateTime.Now.Ticks / 10000;
            //发送Http请求 登陆游戏
            CSBeginGame beginGameMsg = new CSBeginGame();
            beginGameMsg.platformId = PlatformSDK.Instance.PlatformId;
            GameVersion gameVersion = new GameVersion();
            gameVersion.appVersion = VersionConfig.appVersion;
            gameVersion.resVersion = VersionConfig.resVersion;
            beginGameMsg.gameVersion = gameVersion;
            beginGameMsg.deviceInfo = DeviceInfo.GenerateDeviceInfo();
            // Account and chosen character both come from LoginManager, which the earlier login
            // states fill before switching here.
            beginGameMsg.accountInfo = LoginAccountInfo.GeneratePBAccountInfo(LoginManager.Instance.LoginAccount);
            beginGameMsg.player = PreEnterPlayerInfo.GeneratePBPreEnterPlayerInfo(LoginManager.Instance.PreEnterPlayer);

            // A player id of 0 is treated as a character that was just created on the select page,
            // rather than an existing one.
            m_isCreateActorLogin = (beginGameMsg.player.playerId == 0);
            
            // The response is handled in OnSendHttpBeginGame, with no user data attached.
            NetManager.Instance.SendHttp(OpDefine.CSBeginGame, beginGameMsg, OnSendHttpBeginGame, null, true, true, NetManager.SEND_TYR_COUNT);
        }

        /// <summary>
        /// Only a successful response continues the chain; on failure the method does nothing.
        /// </summary>
        private void OnSendHttpBeginGame(ReceivedPacket pack, bool bSuccess)
        {
            if (bSuccess)
            {
                SCBeginGame beginGameMsg = (SCBeginGame)pack.GetPacket(OpDefine.SCBeginGame).kBody;
                // Player id, session key and service URLs from the response are stored on
                // NetManager.
                NetManager.Instance.playerID = beginGameMsg.playerId;
                NetManager.Instance.sessionKey = beginGameMsg.sessionKey;
                NetManager.Instance.facebookUrl = beginGameMsg.facebookUrl;
                NetManager.Instance.serverNoticUrl = beginGameMsg.platformNoticUrlPath;
                
                NetManager.Instance.keFuUrl = beginGameMsg.callUrlPath;

                // Clock correction assumes the server stamped its time halfway through the round
                // trip. For example, sent at 1000 ms and received at 1200 ms gives usedTime 200,
                // so a serverTime of 50000 is corrected to 50100.
                long curTime = System.DateTime.Now.Ticks / 10000;
                long usedTime = curTime - m_sendTime;
                ServerTimerTool.CorrectTime(beginGameMsg.serverTime + usedTime / 2);

                // The rest of the response is copied into the managers that own each feature: shop
                // states, activity windows, feature flags and GM status.
                UserManager.Instance.CreateRoleTime = beginGameMsg.createRoleTime;

                ShopManager.Instance.UpdateMysteryShopState(beginGameMsg.MysteryShopStatus, beginGameMsg.MysteryShopEndTime);

                ShopManager.Instance.UpdateGuildShopState(beginGameMsg.guildShopStatus);

                FpuActivityManager.Instance.SetActivityTime(beginGameMsg.fightRankEndTime, beginGameMsg.fightRankShowEndTime);
                

                UserManager.Instance.OnHookActivityOpen = beginGameMsg.onHookActivityOpen;

                //切换低中高模式客户端人数配置
                if (beginGameMsg.sceenPeopleCount.Count > 0)
                {
                    // The three entries are read in fixed order as the low, medium and high screen
                    // player counts, and saved under separate keys.
                    BaseSetDataManager.Instance.SaveBaseData("Screen_PeopleCount_Low", beginGameMsg.sceenPeopleCount[0]);
                    BaseSetDataManager.Instance.SaveBaseData("Screen_PeopleCount_Medium", beginGameMsg.sceenPeopleCount[1]);
                    BaseSetDataManager.Instance.SaveBaseData("Screen_PeopleCount_Heigh", beginGameMsg.sceenPeopleCount[2]);

                    int peopleCountStage = BaseSetDataManager.Instance.SrceenPeopleCountStage;
                    if (peopleCountStage < 0 || peopleCountStage > 3)
                    {
                        peopleCountStage = (int)Battle.SrceenPeopelSetType.setMedium;
                    }
                }
               
                // Resource loading limits are saved as base data under fixed keys. The unload
                // interval is narrowed to int before saving.
                string maxLoadResCount = "Res_Max_CoLoadCount";
                BaseSetDataManager.Instance.SaveBaseData(maxLoadResCount, beginGameMsg.maxResLoadCount);

                string resUnloadCheckInterval = "Res_Unload_Check_Interval";
                BaseSetDataManager.Instance.SaveBaseData(resUnloadCheckInterval, (int)beginGameMsg.resUnloadCheckInterval);

                UserManager.Instance.GetBackFlag = beginGameMsg.tredemptionFlag;
                UserManager.Instance.DailySignFlag = beginGameMsg.daySignOpen;
                UserManager.Instance.SevenDayFlag = beginGameMsg.sevenTarget;
                UserManager.Instance.LuckDrawEndTime = beginGameMsg.luckDrawEndTime;
                UserManager.Instance.ExchangeCodeFlag = beginGameMsg.CanUseCDKey;
                ChatManager.Instance.IsHongbaoOpen = beginGameMsg.isHongbaoOpen;
                // The move interval arrives in milliseconds and is stored in seconds. For example,
                // 200 becomes 0.2.
                Battle.SceneConfigData.serverMoveMsgSpace = beginGameMsg.moveInterval * 0.001f;
                Battle.SceneConfigData.serverMoveAndSkillTimeoutms = beginGameMsg.moveSkillTimeOutms;
                LimitHeroManager.Instance.UpDateActiveTime(beginGameMsg.limitHeroStartTime, beginGameMsg.limitHeroEndTime);
                UserManager.Instance.OneRmbBuyEndTime = beginGameMsg.crowdFundingEndTime;

                TeamManager.Instance.TrustMode = beginGameMsg.teamHostMode;
                ChampionsManager.Instance.InitStartEndTime(beginGameMsg.zhengbaStartTime, beginGameMsg.zhengbaEndTime);

                LogFact.Inst().LogMsg(" -----------------PLAYER ID = " + beginGameMsg.playerId + "-------------------");
                QieCuoDataManager.Instance.SerOpenQieCuo = beginGameMsg.IsOpenQieCuo;
                KingCallManager.Instance.KingCallCdTime = beginGameMsg.kingCallCdTime;
                UI.BoxManager.intance.QuesUrl = beginGameMsg.eiqURL;
                UI.BoxManager.intance.LimitLevel = beginGameMsg.eiqLevel;
                TalismanManager.Instance.QualityAutoSelect = beginGameMsg.talismanQualityForAutoSelect;


                // Any nonzero isGM value marks the user as GM.
                UserManager.Instance.IsGm =(beginGameMsg.isGM == 0) ? false:true;


                UserManager.Instance.GsName = beginGameMsg.GSName;

                HelpFight.ResetCDTime = beginGameMsg.helpfight_cd_time;

                // The player info request is sent only after every begin-game field has been
                // applied.
                SendHttpGetPlayerInfo();
            }
        }

        //拉取角色信息
        private void SendHttpGetPlayerInfo()
        {
            CSGetPlayerInfo getPlayerMsg = new CSGetPlayerInfo();
            NetManager.Instance.SendHttp(OpDefine.CSGetPlayerInfo, getPlayerMsg, OnSendHttpGetPlayerInfo, null, true, true, NetManager.SEND_TYR_COUNT);
        }

        /// <summary>
        /// InitPlayer must run first, because every later line here reads
        /// UserManager.Instance.CurPlayer.
        /// </summary>
        private void OnSendHttpGetPlayerInfo(ReceivedPacket pack, bool bSuccess)
        {
            if (bSuccess == true)
            {
                SCGetPlayerInfo playerInfoMsg = (SCGetPlayerInfo)pack.GetPacket(OpDefine.SCGetPlayerInfo).kBody;
                UserManager.Instance.InitPlayer(playerInfoMsg);

                // Voice is initialized with the player's Uid in string form, so it needs the
                // player built just above.
                VoicePlugin.GetInstance().InitGVoice(UserManager.Instance.CurPlayer.Uid.ToString());

                UserManager.Instance.CurPlayer.InitSkillPoint(playerInfoMsg.skillPont);
                UserManager.Instance.CurPlayer.InitPlayerPower(playerInfoMsg.powerPoint);
                PlayerPowerManager.Instance.Init();
                UserManager.Instance.CurPlayer.InitShopData(playerInfoMsg.shopData);
                WorldBossManager.Instance.InitData(playerInfoMsg.worldbossData);
                GuoZhanMgr.Inst.m_warData = playerInfoMsg.CountryWarData;
                UI.UIPopWindowPage.ServerCallShow(playerInfoMsg.advertisementId);
                DoubleRewardTipManager.Instance.DoubleActivityList = playerInfoMsg.itemList;

                // The guide data is replaced with a fresh object before the scene's guide unit
                // manager is asked to load its server data.
                StaticData.guideData = new GuideData();
                StaticData.guideData.SetDataBySetverData(playerInfoMsg.guideUnitData);
                SceneManager.Instance.guideExeUnitManager.SetDataBySetverData();
                VipManager.Instance.InitHaveBuyVipGiftIds(playerInfoMsg.haveBuyVipGiftIds); 
                ChatManager.Instance.LeftChatCount = playerInfoMsg.leftChatCountInWorld;

                CountryManager.Instance.InitHuangEn(playerInfoMsg.huangEnHaoDangInfo);
                CountryManager.Instance.InitTunLiang(playerInfoMsg.beiZhanTunLiangInfo);
                // The task request is sent before the SDK events below. Those events are submitted
                // in this callback whatever happens to the rest of the chain.
                SendGetPlayerTaskInfo();

                // A newly created character reports both the create-role and the login event. An
                // existing character reports only the login event.
                if (m_isCreateActorLogin)
                {
                    PlatformSDK.Instance.SubmitData_CreateRole();
                    PlatformSDK.Instance.SubmitData_Login();
                }
                else
                {
                    PlatformSDK.Instance.SubmitData_Login();
                }
            }
        }
        private void SendGetPlayerTaskInfo()
        {
            CSGetPlayerTaskInfo reqMsg = new CSGetPlayerTaskInfo();
            NetManager.Instance.SendHttp(OpDefine.CSGetPlayerTaskInfo, reqMsg, OnSendGetPlayerTaskInfo, null, true, true, NetManager.SEND_TYR_COUNT);
        }

        /// <summary>
        /// ShowBtnMgr is initialized before tasks are updated, and the chapter request follows only
        /// on success.
        /// </summary>
        private void OnSendGetPlayerTaskInfo(ReceivedPacket pack, bool bSuccess)
        {
            if (bSuccess == true)
            {
                SCGetPlayerTaskInfo msg = (SCGetPlayerTaskInfo)pack.GetPacket(OpDefine.SCGetPlayerTaskInfo).kBody;
                ShowBtnMgr.Inst.Init();
                TaskManager.Instance().UpdateTask(msg.taskInfo, msg.finishedTaskId);
                SendHttpGetPlayerFubenInfo();
            }
        }

        //拉取章节副本信息
        private void SendHttpGetPlayerFubenInfo()
        {
            CSGetPlayerFubenInfo getCSGetPlayerFubenInfo = new CSGetPlayerFubenInfo();
            NetManager.Instance.SendHttp(OpDefine.CSGetPlayerFubenInfo, getCSGetPlayerFubenInfo, OnSendHttpGetPlayerFubenInfo, null, true, true, NetManager.SEND_TYR_COUNT);
        }

        private void OnSendHttpGetPlayerFubenInfo(ReceivedPacket pack, bool bSuccess)
        {
            if (bSuccess == true)
            {
                SCGetPlayerFubenInfo msg = (SCGetPlayerFubenInfo)pack.GetPacket(OpDefine.SCGetPlayerFubenInfo).kBody;
                // FubenManager is given the chapters that InitFubenChapter has just built on
                // CurPlayer, so these two lines must stay in this order.
                UserManager.Instance.CurPlayer.InitFubenChapter(msg.fubens, msg.chapterBoxes);
                FubenManager.Instance.InitData(UserManager.Instance.CurPlayer.FubenChapters);

                SendHttpGetPlayerMainGrowInfo();
            }
        }

        //拉取角色成长信息
        private void SendHttpGetPlayerMainGrowInfo()
        {
            CSGetPlayerMainGrowInfo getCSGetPlayerMainGrowInfo = new CSGetPlayerMainGrowInfo();
            NetManager.Instance.SendHttp(OpDefine.CSGetPlayerMainGrowInfo, getCSGetPlayerMainGrowInfo, OnSendHttpGetPlayerMainGrowInfo, null, true, true, NetManager.SEND_TYR_COUNT);
        }

        private void OnSendHttpGetPlayerMainGrowInfo(ReceivedPacket pack, bool bSuccess)
        {
            if (bSuccess == true)
            {
                SCGetPlayerMainGrowInfo msg = (SCGetPlayerMainGrowInfo)pack.GetPacket(OpDefine.SCGetPlayerMainGrowInfo).kBody;
                // Heroes are loaded before the team, which refers to hero ids such as the captain.
                UserManager.Instance.CurPlayer.InitPlayerHero(msg.hero,msg.heroExc,msg.heroSkill, msg.instHerosSkillPos);
                UserManager.Instance.CurPlayer.InitTeam(msg.captainHeroId, msg.pveTeam, msg.arenaTeam);
               
                SendHttpGetPlayerOtherGrowInfo();
            }
        }

        //拉取角色其他成长信息
        private void SendHttpGetPlayerOtherGrowInfo()
        {
            CSGetPlayerOtherGrowInfo getCSGetPlayerOtherGrowInfo = new CSGetPlayerOtherGrowInfo();
            NetManager.Instance.SendHttp(OpDefine.CSGetPlayerOtherGrowInfo, getCSGetPlayerOtherGrowInfo, OnSendHttpGetPlayerOtherGrowInfo, null, true, true, NetManager.SEND_TYR_COUNT);
        }

        private void OnSendHttpGetPlayerOtherGrowInfo(ReceivedPacket pack, bool bSuccess)
        {
            if (bSuccess == true)
            {
                SCGetPlayerOtherGrowInfo msg = (SCGetPlayerOtherGrowInfo)pack.GetPacket(OpDefine.SCGetPlayerOtherGrowInfo).kBody;
                // Applies the remaining growth data to CurPlayer and to the feature managers.
                UserManager.Instance.CurPlayer.InitPlayerXues(msg.instXueInfos);
                UserManager.Instance.CurPlayer.InitRide(msg.instRideInfo);
                UserManager.Instance.CurPlayer.InitZhenFas(msg.zhenYanItems);
                UserManager.Instance.CurPlayer.InitXinJues(msg.xinJueInfos);
                XinJueManager.Instance.InitOpenHeros(msg.xinJueOpenHerosId);
                UserManager.Instance.CurPlayer.InitChengHao(msg.info);
                //宝物
                TalismanManager.Instance.InittAllTalismanInfo(msg.TalismanList);
                TalismanManager.Instance.unlockHeroList = msg.heroTalismanUnlocked;
                TalismanManager.Instance.GetTalismanMaterialPrice();  //把宝物解锁所需要的元宝财富更新
                // Only the first unlock item is used. Its id and count are appended as two flat
                // entries; for example, objId 3001 with number 5 adds 3001 then 5 to
                // unLockMaterial. An empty list logs an error, and the chain still continues.
                if (msg.unlockItemList.Count > 0)
                {
                    int itemId = msg.unlockItemList[0].objId;
                    int itemNumber = msg.unlockItemList[0].number;
                    TalismanManager.Instance.unLockMaterial.Add(itemId);
                    TalismanManager.Instance.unLockMaterial.Add(itemNumber);
                }
                else
                {
                    Debug.LogError("服务器没有传来宝物解锁需要的材料信息");
                }
                UserManager.Instance.CurPlayer.InitPlayerTongXuans(msg.instTongXuanInfos);

                UserManager.Instance.CurPlayer.InitHeroHelpFight(msg.instHeroHelpFightInfos);

                UserManager.Instance.CurPlayer.UpdateHelpFightXiaHun(msg.helpFightXiaHunPu);
                

                // From here the chain moves from raw packet callbacks to manager calls. Their
                // callbacks take an error code that is compared with LogicCommon.SUCCESS.
                PaymentManager.Instance.GetPaymentInfo(OnGetPaymentInfo);
            }
        }

        //获取充值信息后获取黑名单
        private void OnGetPaymentInfo(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == LogicCommon.SUCCESS)
            {
                FriendsManager.Instance().OpenBadListPage(OnGetBlackList);
            }
        }
        private void OnGetBlackList(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == LogicCommon.SUCCESS)
            {
                ModuleManager.Instance.SendGetModuleOnOffList(new LogicDelegate(OnGetModuleOnOffList));
            }
        }
        /// <summary>
        /// With the Treasure module on, the dragon treasure time is fetched first, and the
        /// cross-server switch is checked in its callback. With Treasure off, the flow goes
        /// straight to statistics, and the cross-server switch is never checked.
        /// </summary>
        private void OnGetModuleOnOffList(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == LogicCommon.SUCCESS)
            {
                if (ModuleManager.Instance.IsModuleOnOrOff(DictOnoffEnum.Treasure))
                {
                    DragonTreasureManager.Instance.SendGetDragonTreasureTime(new LogicDelegate(OnGetDragonTreasureTime));
                }
                else
                {
                    SendGetStatisticData();
                }
            }
        }

        /// <summary>
        /// Runs only when the Treasure module is on. Depending on the KuafuOnOff switch, it fetches
        /// the cross-server activity time or goes straight to statistics.
        /// </summary>
        private void OnGetDragonTreasureTime(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == LogicCommon.SUCCESS)
            {
                if (ModuleManager.Instance.IsModuleOnOrOff(DictOnoffEnum.KuafuOnOff))
                {
                    KuaFuManager.Instance.GetKuafuActivityTime(new LogicDelegate(OnGetKuafuActivityTime));
                }
                else
                {
                    SendGetStatisticData();
                }
            }
        }

        private void OnGetKuafuActivityTime(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == LogicCommon.SUCCESS)
            {
                SendGetStatisticData();
            }
        }
        /// <summary>
        /// Statistics are requested by every branch of the module checks, so all paths converge
        /// here.
        /// </summary>
        private void SendGetStatisticData()
        {
            CSGetStatisticsInfo msg = new CSGetStatisticsInfo();
            NetManager.Instance.SendHttp(OpDefine.CSGetStatisticsInfo, msg, OnSendGetStatisticData, null,true,true, NetManager.SEND_TYR_COUNT);
            LogFact.Inst().LogMsg("SendGetStatisticData ");
        }

        private void OnSendGetStatisticData(ReceivedPacket pack, bool bSuccess)
        {
            if (bSuccess == true)
            {
                // The body is read using the response code, not the request
                // code.
                SCGetStatisticsInfo msg = (SCGetStatisticsInfo)pack.GetPacketBody(OpDefine.SCGetStatisticsInfo);
                // Statistics are initialized before the per-login config request is sent.
                NetStatFact.Instance.Init(msg);
                SendEveryTimeConfigInfo();
            }
        }


        private void SendEveryTimeConfigInfo()
        {
            // Device info is generated again for this request rather than reused from begin-game.
            CSEveryTimeConfigInfo everyTimeConfigInfoMsg = new CSEveryTimeConfigInfo();
            everyTimeConfigInfoMsg.deviceInfo = DeviceInfo.GenerateDeviceInfo();
            NetManager.Instance.SendHttp(OpDefine.CSEveryTimeConfigInfo, everyTimeConfigInfoMsg, OnSendHttpEveryTimeConfigInfo, null, true, true, NetManager.SEND_TYR_COUNT);
            Debug.Log(everyTimeConfigInfoMsg.deviceInfo.ToString());
        }

        /// <summary>
        /// The last step of the HTTP chain. It applies scene model limits and tongxuan level
        /// sections, then finishes the state.
        /// </summary>
        private void OnSendHttpEveryTimeConfigInfo(ReceivedPacket pack, bool bSuccess)
        {
            if (bSuccess)
            {
                SCEveryTimeConfigInfo everyTimeConfigInfoMsg = (SCEveryTimeConfigInfo)pack.GetPacketBody(OpDefine.SCEveryTimeConfigInfo);

                //低中高在线人数模型显示
                //--配置
                if (everyTimeConfigInfoMsg.mmoShowMaxModelCount.Count > 0)
                {
                    // As with screen counts, the three entries are taken as the low, medium and
                    // high model limits.
                    BaseSetDataManager.Instance.SaveBaseData("Mmo_ModelCount_Low", everyTimeConfigInfoMsg.mmoShowMaxModelCount[0]);
                    BaseSetDataManager.Instance.SaveBaseData("Mmo_ModelCount_Medium", everyTimeConfigInfoMsg.mmoShowMaxModelCount[1]);
                    BaseSetDataManager.Instance.SaveBaseData("SMmo_ModelCount_Heigh", everyTimeConfigInfoMsg.mmoShowMaxModelCount[2]);
                }
                //--简单模型加载
                SceneManager.Instance.sceneConfigData.mmoLoadSimpleModelMaxCount = everyTimeConfigInfoMsg.mmoSimpleModelMaxCount;
                SceneManager.Instance.sceneConfigData.mmoDelayedClearModelListTime = everyTimeConfigInfoMsg.delayedClearModelListTime;
                //--上限
                SceneManager.Instance.sceneConfigData.mmoLoadHeroMaxCount = everyTimeConfigInfoMsg.sameHeroIdMaxCount;
                

                //通玄等级段
                TongXuanManager.Instance.SetTongXuanLevelSection(everyTimeConfigInfoMsg.tongxuanLevelSection);
                
                // Reached only after every earlier step of the chain has succeeded.
                HandleRet();
            }
        }

        /// <summary>
        /// Recomputes all hero attributes once heroes, skills and talismans are loaded, then hands
        /// over to the TCP login state.
        /// </summary>
        private void HandleRet()
        {
            UserManager.Instance.UpdateAllHeroAttr();
            LoginManager.Instance.ChangeState(LoginStateEnum.TcpLogin);
        }

        /// <summary>
        /// Reaches the scene events, non-forced guide, gift popup, auto battle and NPC visibility
        /// managers through their static accessors before any login request is sent.
        /// </summary>
        private void GameInit()
        {
            SceneEventManager.Init();
            NoForceGuideMgr.Inst();

            //初始化礼包弹框功能
            PushPayManager pushPayMgr = PushPayManager.Instance;

            //英雄主动技
            AutoBattleMgr autoBattleMgr = AutoBattleMgr.Inst;

            //特殊的npc根据任务显示
            NpcVisibleMgr npcVisibleMgr = NpcVisibleMgr.Inst;
        }
    }
}

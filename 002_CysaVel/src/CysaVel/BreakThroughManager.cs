/*
 * Runs the client side of the break-through mode as a lazily created singleton, turning each
 * public call into an HTTP request and applying each reply to shared state. Each public method
 * packs the caller's callback and optional data into a NetCustom and hands it to a SendHttp
 * method, which builds the request and passes it to NetManager with a matching OnSendHttp handler.
 * On success the handler casts the reply body, updates m_info or m_battleInfo, and calls the
 * callback with SUCCESS_CODE; on failure it passes the packet and NetCustom to
 * LogicCommon.HandleNetError. m_info exists only after GetInitState's reply, so requests that read
 * CurInfo directly need that reply first. Entering a battle replaces m_battleInfo before sending,
 * and ending one reads the battle engine's heroes to report and store the team's remaining HP, MP
 * and anger.
 */
using System;
using System.Collections.Generic;
using CysaVel.PB;

namespace CysaVel
{
    public class BreakThroughManager
    {
        /// <summary>
        /// Created on first access to Instance and set back to null by Release, so every cached
        /// field below lives only as long as this object.
        /// </summary>
        private static BreakThroughManager m_instance;

        /// <summary>
        /// Stays null until OnSendHttpGetInitState succeeds, and is replaced with a new object on
        /// every later init-state reply. Most reply handlers check it for null, but the request
        /// builders that read CurInfo do not.
        /// </summary>
        BreakThroughInfo m_info;

        /// <summary>
        /// Replaced with a new object by each enter-battle request before that request is sent. The
        /// enter-battle reply fills it in, and the end-battle requests read SelectId, CopyId and
        /// BattleCostTime from it.
        /// </summary>
        BreakThroughBattleInfo m_battleInfo;

        /// <summary>
        /// Cached red-dot state for point rewards. Unkown means "not decided yet": the next
        /// GetTipRedPointRewardState call works it out again from m_info or from the play-method
        /// summary.
        /// </summary>
        TipRedState m_tipRed_pointReward = TipRedState.Unkown;

        /// <summary>
        /// On first access this builds the instance and runs Init once. After Release, the next
        /// access starts again with m_info and m_battleInfo null and the red-dot state Unkown, so
        /// GetInitState has to run again.
        /// </summary>
        public static BreakThroughManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new BreakThroughManager();
                    m_instance.Init();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// Runs the instance's Destory hook, then drops the reference. If no instance exists it
        /// only reassigns null.
        /// </summary>
        public static void Release()
        {
            if (m_instance != null)
            {
                m_instance.Destory();
            }
            m_instance = null;
        }

        private void Init()
        {

        }

        private void Destory()
        {

        }

        /// <summary>
        /// Drops the whole singleton through Release, which discards the team, level, sweep, battle
        /// and red-dot state held here.
        /// </summary>
        public void Exit()
        {
            Release();
        }

        /// <summary>
        /// Null until the first successful init-state reply. Callers that read it before then must
        /// handle null.
        /// </summary>
        public BreakThroughInfo CurInfo
        {
            get { return m_info; }
        }

        public BreakThroughBattleInfo BattleInfo
        {
            get { return m_battleInfo; }
        }

        #region Function

        /// <summary>
        /// Fetches the full mode state. Its reply is the only code here that creates m_info, so it
        /// must succeed before BuyBuff, OpenExtraReward, SweepOpenExtraReward, team changes or
        /// battle entry are used. The callback receives SUCCESS_CODE with null data.
        /// </summary>
        public void GetInitState(LogicDelegate callBack, object customData = null)
        {
            // The callback and the caller's object travel with the request as userCustomData and
            // come back in the handler, which casts them to NetCustom. This is how each reply
            // finds its caller.
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpGetInitState(custom);
        }

        /// <summary>
        /// The reply is applied through CurInfo.InitLevelInfo_PlayerEnemy. The callback gets null
        /// data.
        /// </summary>
        public void GetPlayerEnemyLevel(LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpGetPlayerEnemyLevel(custom);
        }

        /// <summary>
        /// The reply is applied through CurInfo.InitLevelInfo_Monster.
        /// </summary>
        public void GetMonsterLevel(LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpGetMonsterLevel(custom);
        }

        /// <summary>
        /// The reply is applied through CurInfo.InitLevelInfo_Buff.
        /// </summary>
        public void GetBuffLevel(LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpGetBuffLevel(custom);
        }

        /// <summary>
        /// Unlike most requests here, the callback's data argument is a List&lt;Reward&gt; built
        /// from the reply's rewards, and that list is built even when CurInfo is null.
        /// </summary>
        public void GetRewardLevel(LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpGetRewardLevel(custom);
        }

        /// <summary>
        /// Takes the level from CurInfo.CurLevel.Level, so m_info and its CurLevel must already be
        /// set. SweepBuyBuff sends the same request but lets the caller supply the level.
        /// </summary>
        public void BuyBuff(int buffIndex, int selectHeroId, LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpBuyBuff(buffIndex, selectHeroId, CurInfo.CurLevel.Level, custom);
        }

        /// <summary>
        /// Asks to open extra rewards for the current level only: a one-element level list with a
        /// count of 1. The callback receives the rewards the server returns.
        /// </summary>
        public void OpenExtraReward(LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            List<int> levels = new List<int>();
            levels.Add(CurInfo.CurLevel.Level);
            SendHttpOpenExtraReward(levels, 1, custom);
        }

        /// <summary>
        /// Sends the end-current-level request. The reply moves local state forward through
        /// CurInfo.UpdateEnterNextLevel.
        /// </summary>
        public void EnterNextLevel(LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpEnterNextLevel(custom);
        }

        /// <summary>
        /// The reply both fills CurInfo.PointRewardInfo and decides the point-reward red dot.
        /// </summary>
        public void GetPointRewardInfo(LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpGetPointRewardInfo(custom);
        }

        /// <summary>
        /// The ids are copied one by one into the request. An empty list sends a request with no
        /// ids. The reply updates the point-reward info and the red dot.
        /// </summary>
        public void ReceivePointReward(List<int> rewardIds, LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpReceivePointReward(rewardIds, custom);
        }

        /// <summary>
        /// Starts a sweep. The reply's sweep data goes to CurInfo.InitSweepInfo.
        /// </summary>
        public void Sweep(LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpSweep(custom);
        }

        /// <summary>
        /// Reloads the sweep progress through CurInfo.InitSweepState.
        /// </summary>
        public void GetSweepState(LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpGetSweepState(custom);
        }

        /// <summary>
        /// Moves the sweep forward by one step through CurInfo.UpdateSweepNextStep.
        /// </summary>
        public void NextSweepStep(LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpNextSweepStep(custom);
        }

        /// <summary>
        /// Shares SendHttpBuyBuff with BuyBuff. When CurInfo.State is Swap, the reply handler
        /// applies the result to the level sent here.
        /// </summary>
        public void SweepBuyBuff(int level, int selectHeroId, int buffIndex, LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpBuyBuff(buffIndex, selectHeroId, level, custom);
        }

        /// <summary>
        /// Collects the Level of every entry in CurInfo.SweepInfo.RandRewardLevels in list order.
        /// For example, entries at levels 3, 5 and 8 with count 2 send levels [3, 5, 8] and count
        /// 2. An empty list sends no levels.
        /// </summary>
        public void SweepOpenExtraReward(int count, LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            List<int> levels = new List<int>();
            for (int i = 0; i < CurInfo.SweepInfo.RandRewardLevels.Count; i++)
            {
                levels.Add(CurInfo.SweepInfo.RandRewardLevels[i].Level);
            }
            SendHttpOpenExtraReward(levels, count, custom);
        }

        /// <summary>
        /// t maps role type to hero id. Local team state changes only when the server's reply
        /// arrives, not when this request is made.
        /// </summary>
        public void ChangeBreakThroughTeam(Dictionary<int, int> t, LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpChangeTeam(t, custom);
        }

        /// <summary>
        /// Starts a fresh m_battleInfo holding the chosen opponent id before sending, so the reply
        /// handler fills this battle's object.
        /// </summary>
        public void RequestEnterPlayerEnemyBattle(Int64 selectId, LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            m_battleInfo = new BreakThroughBattleInfo();
            m_battleInfo.SelectId = selectId;
            List<BattleHero> heros = new List<BattleHero>();
            // Builds one BattleHero per team slot, flagged as this player's. Every team hero id is
            // expected to have an entry in CurHeroProp, since it is indexed here without a check.
            // Dead heroes are sent as isDead 1 and living ones as 0.
            foreach (int roleType in m_info.Team.Keys)
            {
                BattleHero hero = new BattleHero();
                hero.roleType = roleType;
                hero.playerId = UserManager.Instance.CurPlayer.Uid;
                hero.heroId = m_info.Team[roleType];
                hero.isDead = m_info.CurHeroProp[m_info.Team[roleType]].IsDead ? 1 : 0;
                hero.isEmp = 0;
                heros.Add(hero);
            }
            SendHttpRequestEnterPlayerEnemyBattle(selectId, heros, custom);
        }

        /// <summary>
        /// Only passes the outcome on. SendHttpRequestEndPlayerEnemyBattle gathers the battle
        /// results from the running battle engine.
        /// </summary>
        public void RequestEndPlayerEnemyBattle(bool isWin, LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpRequestEndPlayerEnemyBattle(isWin, custom);
        }

        /// <summary>
        /// Works like RequestEnterPlayerEnemyBattle, but records a copy id instead of an opponent
        /// id and uses the monster-level request.
        /// </summary>
        public void RequestEnterMonsterBattle(int copyId, LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            m_battleInfo = new BreakThroughBattleInfo();
            m_battleInfo.CopyId = copyId;
            List<BattleHero> heros = new List<BattleHero>();
            // Same team encoding as in RequestEnterPlayerEnemyBattle. Each hero id must have a
            // CurHeroProp entry.
            foreach (int roleType in m_info.Team.Keys)
            {
                BattleHero hero = new BattleHero();
                hero.roleType = roleType;
                hero.playerId = UserManager.Instance.CurPlayer.Uid;
                hero.heroId = m_info.Team[roleType];
                hero.isDead = m_info.CurHeroProp[m_info.Team[roleType]].IsDead ? 1 : 0;
                hero.isEmp = 0;
                heros.Add(hero);
            }
            SendHttpRequestEnterMonsterBattle(copyId, heros, custom);
        }

        /// <summary>
        /// The end-of-monster-battle request also reports BattleCostTime and a star count worked
        /// out locally.
        /// </summary>
        public void RequestEndMonsterBattle(bool isWin, LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpRequestEndMonsterBattle(isWin, custom);
        }
        #endregion

        #region NetAction

        /// <summary>
        /// Turns the role-type-to-hero map into BattleHero entries for the request.
        /// </summary>
        void SendHttpChangeTeam(Dictionary<int, int> t, NetCustom custom)
        {
            CSBreakThroughChangeTeam msg = new CSBreakThroughChangeTeam();


            foreach (int roleType in t.Keys)
            {
                BattleHero team = new BattleHero();
                team.heroId = t[roleType];
                // A hero with no CurHeroProp entry gets no isDead value here, so the field keeps
                // whatever a new BattleHero holds.
                if (CurInfo.CurHeroProp.ContainsKey(t[roleType]))
                {
                    team.isDead = CurInfo.CurHeroProp[t[roleType]].IsDead ? 1 : 0;
                }
                team.isEmp = 0;
                team.playerId = UserManager.Instance.CurPlayer.Uid;
                team.roleType = roleType;
                msg.myTeam.Add(team);
            }
            NetManager.Instance.SendHttp(OpDefine.CSBreakThroughChangeTeam, msg, new HttpHandler(OnSendHttpChangeTeam), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        /// <summary>
        /// Rebuilds the role-type-to-hero map from the team the server sends back and applies that,
        /// not the map the caller sent. Dictionary.Add throws if the reply repeats a role type.
        /// CurInfo is used here without a null check.
        /// </summary>
        void OnSendHttpChangeTeam(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCBreakThroughChangeTeam msg = (SCBreakThroughChangeTeam)receiveData.GetPacketBody(OpDefine.SCBreakThroughChangeTeam);
                Dictionary<int, int> changeTeam = new Dictionary<int, int>();
                foreach (BattleHero hero in msg.myTeam)
                {
                    changeTeam.Add(hero.roleType, hero.heroId);
                }
                CurInfo.ChangeTeam(changeTeam);
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, null, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        void SendHttpGetInitState(NetCustom custom)
        {
            CSBreakThroughGetState msg = new CSBreakThroughGetState();
            NetManager.Instance.SendHttp(OpDefine.CSBreakThroughGetState, msg, new HttpHandler(OnSendHttpGetInitState), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        /// <summary>
        /// Replaces m_info with a new BreakThroughInfo built from the reply, then works out the red
        /// dot again.
        /// </summary>
        void OnSendHttpGetInitState(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCBreakThroughGetState msg = (SCBreakThroughGetState)receiveData.GetPacketBody(OpDefine.SCBreakThroughGetState);
                m_info = new BreakThroughInfo();
                m_info.InitData(msg);

                //tip red
                m_tipRed_pointReward = TipRedState.Unkown;
                GetTipRedPointRewardState();

                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, null, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        void SendHttpGetPlayerEnemyLevel(NetCustom custom)
        {
            CSBreakThroughGetPlayerEnemyLevel msg = new CSBreakThroughGetPlayerEnemyLevel();
            NetManager.Instance.SendHttp(OpDefine.CSBreakThroughGetPlayerEnemyLevel, msg, new HttpHandler(OnSendHttpGetPlayerEnemyLevel), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        void OnSendHttpGetPlayerEnemyLevel(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCBreakThroughGetPlayerEnemyLevel msg = (SCBreakThroughGetPlayerEnemyLevel)receiveData.GetPacketBody(OpDefine.SCBreakThroughGetPlayerEnemyLevel);
                // If the init state has not arrived, the level data is dropped, but the callback
                // below still reports success.
                if (CurInfo != null)
                {
                    CurInfo.InitLevelInfo_PlayerEnemy(msg);
                }
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, null, custom.customObj);

                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        void SendHttpGetMonsterLevel(NetCustom custom)
        {
            CSBreakThroughGetMonsterLevel msg = new CSBreakThroughGetMonsterLevel();
            NetManager.Instance.SendHttp(OpDefine.CSBreakThroughGetMonsterLevel, msg, new HttpHandler(OnSendHttpGetMonsterLevel), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        void OnSendHttpGetMonsterLevel(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCBreakThroughGetMonsterLevel msg = (SCBreakThroughGetMonsterLevel)receiveData.GetPacketBody(OpDefine.SCBreakThroughGetMonsterLevel);
                if (CurInfo != null)
                {
                    CurInfo.InitLevelInfo_Monster(msg);
                }
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, null, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        void SendHttpGetBuffLevel(NetCustom custom)
        {
            CSBreakThroughGetBuffLevel msg = new CSBreakThroughGetBuffLevel();
            NetManager.Instance.SendHttp(OpDefine.CSBreakThroughGetBuffLevel, msg, new HttpHandler(OnSendHttpGetBuffLevel), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        void OnSendHttpGetBuffLevel(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCBreakThroughGetBuffLevel msg = (SCBreakThroughGetBuffLevel)receiveData.GetPacketBody(OpDefine.SCBreakThroughGetBuffLevel);
                if (CurInfo != null)
                {
                    CurInfo.InitLevelInfo_Buff(msg);
                }
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, null, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        void SendHttpGetRewardLevel(NetCustom custom)
        {
            CSBreakThroughGetRewardLevel msg = new CSBreakThroughGetRewardLevel();
            NetManager.Instance.SendHttp(OpDefine.CSBreakThroughGetRewardLevel, msg, new HttpHandler(OnSendHttpGetRewardLevel), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        void OnSendHttpGetRewardLevel(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCBreakThroughGetRewardLevel msg = (SCBreakThroughGetRewardLevel)receiveData.GetPacketBody(OpDefine.SCBreakThroughGetRewardLevel);
                if (CurInfo != null)
                {
                    CurInfo.InitLevelInfo_Reward(msg);
                }
                List<Reward> result = Reward.GenrateRewardList(msg.rewards);
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, result, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        void SendHttpBuyBuff(int buffIndex, int selectHeroId, int level, NetCustom custom)
        {
            CSBreakThroughBuyBuff msg = new CSBreakThroughBuyBuff();
            msg.buyBuffIndex = buffIndex;
            msg.level = level;
            msg.selectHeroId = selectHeroId;
            NetManager.Instance.SendHttp(OpDefine.CSBreakThroughBuyBuff, msg, new HttpHandler(OnSendHttpBuyBuff), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        void OnSendHttpBuyBuff(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCBreakThroughBuyBuff msg = (SCBreakThroughBuyBuff)receiveData.GetPacketBody(OpDefine.SCBreakThroughBuyBuff);
                if (CurInfo != null)
                {
                    // In the Swap state the reply is applied per level. The level is read back
                    // from the request body stored on the packet, because the reply's update call
                    // here is not given a level.
                    if (CurInfo.State == BreakThroughInfo.StateEnum.Swap)
                    {
                        CSBreakThroughBuyBuff req = (CSBreakThroughBuyBuff)receiveData.sendPackt.kBody;
                        CurInfo.UpdateSweepBuyBuffInfo(msg, req.level);
                    }
                    else
                    {
                        CurInfo.UpdateBuyBuffInfo(msg);
                    }
                }
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, null, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        void SendHttpOpenExtraReward(List<int> levels, int count, NetCustom custom)
        {
            CSBreakThroughOpenExtraReward msg = new CSBreakThroughOpenExtraReward();
            for (int i = 0; i < levels.Count; i++)
            {
                msg.levels.Add(levels[i]);
            }
            msg.count = count;
            NetManager.Instance.SendHttp(OpDefine.CSBreakThroughOpenExtraReward, msg, new HttpHandler(OnSendHttpOpenExtraReward), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        void OnSendHttpOpenExtraReward(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCBreakThroughOpenExtraReward msg = (SCBreakThroughOpenExtraReward)receiveData.GetPacketBody(OpDefine.SCBreakThroughOpenExtraReward);
                // The request body is read back so the local update can use the count that was
                // asked for.
                CSBreakThroughOpenExtraReward req = (CSBreakThroughOpenExtraReward)receiveData.sendPackt.kBody;
                if (CurInfo != null)
                {
                    // The count goes to the sweep update or to the normal update depending on
                    // State. The rewards handed to the callback come from the reply in both cases.
                    if (CurInfo.State == BreakThroughInfo.StateEnum.Swap)
                    {
                        CurInfo.UpdateSweepOpenExtraReward(req.count);
                    }
                    else
                    {
                        CurInfo.UpdateOpenExtraReward(req.count);
                    }
                }
                // The rewards are built and passed on even when CurInfo is null.
                List<Reward> result = Reward.GenrateRewardList(msg.rewards);
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, result, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        void SendHttpEnterNextLevel(NetCustom custom)
        {
            CSBreakThroughEndCurLevel msg = new CSBreakThroughEndCurLevel();
            NetManager.Instance.SendHttp(OpDefine.CSBreakThroughEndCurLevel, msg, new HttpHandler(OnSendHttpEnterNextLevel), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        void OnSendHttpEnterNextLevel(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCBreakThroughEndCurLevel msg = (SCBreakThroughEndCurLevel)receiveData.GetPacketBody(OpDefine.SCBreakThroughEndCurLevel);
                if (CurInfo != null)
                {
                    CurInfo.UpdateEnterNextLevel(msg);
                }
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, null, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        void SendHttpGetPointRewardInfo(NetCustom custom)
        {
            CSBreakThroughGetPointRewardsInfo msg = new CSBreakThroughGetPointRewardsInfo();
            NetManager.Instance.SendHttp(OpDefine.CSBreakThroughGetPointRewardsInfo, msg, new HttpHandler(OnSendHttpGetPointRewardInfo), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        void OnSendHttpGetPointRewardInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCBreakThroughGetPointRewardsInfo msg = (SCBreakThroughGetPointRewardsInfo)receiveData.GetPacketBody(OpDefine.SCBreakThroughGetPointRewardsInfo);
                if (CurInfo != null)
                {
                    CurInfo.InitPointRewardInfo(msg);
                    // The red dot is shown while any point reward is still unclaimed, and hidden
                    // otherwise.
                    if (CurInfo.PointRewardInfo.IsHaveNotReceived())
                    {
                        SetTipRedPointRewardState(TipRedState.Show);
                    }
                    else
                    {
                        // When hiding, the play-method summary's flag is cleared too. That keeps
                        // GetTipRedPointRewardState's fallback, used when m_info is null, from
                        // showing it again.
                        SetTipRedPointRewardState(TipRedState.Hide);

                        //玩法的可领取奖励红点
                        var playMethod = PlayMethodManager.Instance.GetPlayMethod((int)DictModuleEnum.BREAK_THROUGH) as PlayMethodBREAKTHROUGHSimpleInfo;
                        if (playMethod != null)
                        {
                            playMethod.UpdateIsCanGetPointReward(false);
                        }
                    }
                }
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, null, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        void SendHttpReceivePointReward(List<int> rewardIds, NetCustom custom)
        {
            CSBreakThroughReceivePointReward msg = new CSBreakThroughReceivePointReward();
            for (int i = 0; i < rewardIds.Count; i++)
            {
                msg.rewardIds.Add(rewardIds[i]);
            }
            NetManager.Instance.SendHttp(OpDefine.CSBreakThroughReceivePointReward, msg, new HttpHandler(OnSendHttpReceivePointReward), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        void OnSendHttpReceivePointReward(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCBreakThroughReceivePointReward msg = (SCBreakThroughReceivePointReward)receiveData.GetPacketBody(OpDefine.SCBreakThroughReceivePointReward);
                if (CurInfo != null)
                {
                    // After claiming, the red dot is recomputed from the updated info. Unlike the
                    // info reply, this path leaves the play-method summary's flag alone.
                    CurInfo.UpdatePointRewardInfo(msg);

                    if (CurInfo.PointRewardInfo.IsHaveNotReceived())
                    {
                        SetTipRedPointRewardState(TipRedState.Show);
                    }
                    else
                    {
                        SetTipRedPointRewardState(TipRedState.Hide);
                    }
                }
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, null, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        void SendHttpSweep(NetCustom custom)
        {
            CSBreakThroughSweep msg = new CSBreakThroughSweep();
            NetManager.Instance.SendHttp(OpDefine.CSBreakThroughSweep, msg, new HttpHandler(OnSendHttpSweep), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        void OnSendHttpSweep(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCBreakThroughSweep msg = (SCBreakThroughSweep)receiveData.GetPacketBody(OpDefine.SCBreakThroughSweep);
                if (CurInfo != null)
                {
                    CurInfo.InitSweepInfo(msg);
                }
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, null, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        void SendHttpGetSweepState(NetCustom custom)
        {
            CSBreakThroughSweepState msg = new CSBreakThroughSweepState();
            NetManager.Instance.SendHttp(OpDefine.CSBreakThroughSweepState, msg, new HttpHandler(OnSendHttpGetSweepState), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        void OnSendHttpGetSweepState(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCBreakThroughSweepState msg = (SCBreakThroughSweepState)receiveData.GetPacketBody(OpDefine.SCBreakThroughSweepState);
                if (CurInfo != null)
                {
                    CurInfo.InitSweepState(msg);
                }
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, null, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        void SendHttpNextSweepStep(NetCustom custom)
        {
            CSBreakThroughSweepNextStep msg = new CSBreakThroughSweepNextStep();
            NetManager.Instance.SendHttp(OpDefine.CSBreakThroughSweepNextStep, msg, new HttpHandler(OnSendHttpNextSweepStep), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        void OnSendHttpNextSweepStep(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCBreakThroughSweepNextStep msg = (SCBreakThroughSweepNextStep)receiveData.GetPacketBody(OpDefine.SCBreakThroughSweepNextStep);
                if (CurInfo != null)
                {
                    CurInfo.UpdateSweepNextStep(msg);
                }
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, null, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// Copies the prepared heroes into the request's myTeam list in order.
        /// </summary>
        void SendHttpRequestEnterPlayerEnemyBattle(Int64 selectId, List<BattleHero> heros, NetCustom custom)
        {
            CSBreakThroughBreakPlayerEnemyLevel msg = new CSBreakThroughBreakPlayerEnemyLevel();
            msg.selectId = selectId;
            foreach (BattleHero hero in heros)
            {
                msg.myTeam.Add(hero);
            }
            NetManager.Instance.SendHttp(OpDefine.CSBreakThroughBreakPlayerEnemyLevel, msg, new HttpHandler(OnSendHttpRequestEnterPlayerEnemyBattle), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        /// <summary>
        /// Writes the server's random seed, enemy list, attacker info and check flag into
        /// m_battleInfo. That object must be the one RequestEnterPlayerEnemyBattle created; with no
        /// earlier enter call it would be null.
        /// </summary>
        void OnSendHttpRequestEnterPlayerEnemyBattle(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCBreakThroughBreakPlayerEnemyLevel msg = (SCBreakThroughBreakPlayerEnemyLevel)receiveData.GetPacketBody(OpDefine.SCBreakThroughBreakPlayerEnemyLevel);
                m_battleInfo.RandSeed = msg.randomSeed;
                m_battleInfo.enemyPlayerInfo = new List<BreakThroughEnemyInfo>(msg.enemyInfos);
                m_battleInfo.attackPlayerInfo = msg.attackPlayerInfo;
                // Marks this as a player battle, while the monster path sets the flag to false.
                // The flag is stored for whatever reads BattleInfo later.
                m_battleInfo.IsBattlePlayer = true;
                m_battleInfo.IsCheckBattle = msg.checkBattle;

                // The scene switch is requested before the caller's callback runs, so the callback
                // fires after the switch has already started.
                SceneManager.Instance.RequestLeaveMmoSceneToBreakThrough();
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, null, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// Reads the finished battle straight from SceneManager's battle engine, so it must be
        /// called while that engine still holds the room data.
        /// </summary>
        void SendHttpRequestEndPlayerEnemyBattle(bool isWin, NetCustom custom)
        {
            CSBreakThroughBreakPlayerEnemyLevelResult msg = new CSBreakThroughBreakPlayerEnemyLevelResult();
            msg.isWin = isWin;
            msg.selectId = BattleInfo.SelectId;
            int star = 3;
            foreach (var p in SceneManager.Instance.m_battleEngine.roomData.init_attackers)
            {
                bool bLoseMem1 = false;
                bool bLoseMem2 = false;
                foreach (var h in p.heros)
                {
                    if (h.isDead && h.heroTeamPos == Battle.Engine.HeroTeamPos.TEAM_LEADER)
                    {
                        bLoseMem1 = true;
                    }
                    if (h.isDead && h.heroTeamPos == Battle.Engine.HeroTeamPos.TEAM_MEMBER_Two)
                    {
                        bLoseMem2 = true;
                    }
                    if (h.heroTeamPos == Battle.Engine.HeroTeamPos.TEAM_MEMBER_One)
                    {
                        if (bLoseMem1)
                        {
                            star -= 2;
                        }
                        else if (h.isDead)
                        {
                            star--;
                        }
                    }
                    if (h.heroTeamPos == Battle.Engine.HeroTeamPos.TEAM_MEMBER_Three)
                    {
                        if (bLoseMem2)
                        {
                            star -= 2;
                        }
                        else if (h.isDead)
                        {
                            star--;
                        }
                    }

                    // Scales each battle value back to the mode's stored maximum: remaining value
                    // ÷ battle maximum × stored maximum. For example, HP 500 of 1000 with a stored
                    // max HP of 2400 gives 1200. Anger is copied unscaled.
                    Dictionary<int, SimpleHeroProp> maxHeroProp = CurInfo.MaxHeroProp;
                    // A hero is written back and reported only when it has both a CurHeroProp
                    // entry and a MaxHeroProp entry. Other heroes are skipped.
                    if (m_info.CurHeroProp.ContainsKey(h.heroId) && maxHeroProp != null && maxHeroProp.ContainsKey(h.heroId))
                    {
                        SimpleHeroProp max = maxHeroProp[h.heroId];
                        // The same scaled values are stored locally in CurHeroProp and sent in
                        // mySimpleHeroProp, so the client's copy matches what it reports.
                        m_info.CurHeroProp[h.heroId].HP = h.heroAttribtueManager.hp / h.heroAttribtueManager.maxHp.value * max.HP;
                        m_info.CurHeroProp[h.heroId].MP = h.heroAttribtueManager.mp / h.heroAttribtueManager.maxMp.value * max.MP;
                        m_info.CurHeroProp[h.heroId].Anger = h.heroAttribtueManager.anger;
                        PB.SimpleHeroProp proto = new PB.SimpleHeroProp();
                        proto.anger = (float)h.heroAttribtueManager.anger;
                        proto.mp = (float)(h.heroAttribtueManager.mp / h.heroAttribtueManager.maxMp.value * max.MP);
                        proto.heroId = h.heroId;
                        proto.hp = (float)(h.heroAttribtueManager.hp / h.heroAttribtueManager.maxHp.value * max.HP);
                        msg.mySimpleHeroProp.Add(proto);
                    }
                }
            }
            if (isWin)
            {
                star = star >= 1 ? star : 1;
            }
            else
            {
                star = 0;
            }
            // Enemy heroes are reported with their raw battle HP, MP and anger, not scaled.
            foreach (var p in SceneManager.Instance.m_battleEngine.roomData.init_defenders)
            {
                foreach (var h in p.heros)
                {
                    PB.SimpleHeroProp enemyProp = new PB.SimpleHeroProp();
                    enemyProp.hp = (float)h.heroAttribtueManager.hp;
                    enemyProp.mp = (float)h.heroAttribtueManager.mp;
                    enemyProp.anger = (float)h.heroAttribtueManager.anger;
                    enemyProp.heroId = h.heroId;

                    msg.enemySimpleHeroProp.Add(enemyProp);
                }
            }
            // Check data is attached only on a win. The battle type's GetCheckBattleData result is
            // expected to be a BreakThroughBattleCheckData, or the cast throws.
            if (isWin)
            {
                var bcData = (BreakThroughBattleCheckData)SceneManager.Instance.m_battleEngine.battleTypeInterface.GetCheckBattleData();
                msg.checkData = bcData;
            }
            NetManager.Instance.SendHttp(OpDefine.CSBreakThroughBreakPlayerEnemyLevelResult, msg, new HttpHandler(OnSendHttpRequestEndPlayerEnemyBattle), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        /// <summary>
        /// The server's win flag and star count overwrite BattleInfo. The battle view is then told
        /// the server result is in.
        /// </summary>
        void OnSendHttpRequestEndPlayerEnemyBattle(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCBreakThroughBreakPlayerEnemyLevelResult msg = (SCBreakThroughBreakPlayerEnemyLevelResult)receiveData.GetPacketBody(OpDefine.SCBreakThroughBreakPlayerEnemyLevelResult);
                BattleInfo.IsWin = msg.isWin;
                BattleInfo.Star = msg.star;
                SceneManager.Instance.m_battleView.viewBattleTypeInterface.SetServerResult();
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, null, custom.customObj);

                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// Copies the prepared heroes into the request's myTeam along with the copy id.
        /// </summary>
        void SendHttpRequestEnterMonsterBattle(int copyId, List<BattleHero> heros, NetCustom custom)
        {
            CSBreakThroughBreakMonsterLevel msg = new CSBreakThroughBreakMonsterLevel();
            msg.copyId = copyId;
            foreach (BattleHero hero in heros)
            {
                msg.myTeam.Add(hero);
            }
            NetManager.Instance.SendHttp(OpDefine.CSBreakThroughBreakMonsterLevel, msg, new HttpHandler(OnSendHttpRequestEnterMonsterBattle), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        /// <summary>
        /// Works like the player-enemy reply, but stores monsters instead of enemy players and sets
        /// IsBattlePlayer to false.
        /// </summary>
        void OnSendHttpRequestEnterMonsterBattle(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCBreakThroughBreakMonsterLevel msg = (SCBreakThroughBreakMonsterLevel)receiveData.GetPacketBody(OpDefine.SCBreakThroughBreakMonsterLevel);
                m_battleInfo.RandSeed = msg.randomSeed;
                m_battleInfo.copyPlayerInfo = new List<CopyMonster>(msg.monsters);
                m_battleInfo.attackPlayerInfo = msg.attackPlayerInfo;
                m_battleInfo.IsBattlePlayer = false;
                m_battleInfo.IsCheckBattle = msg.checkBattle;

                SceneManager.Instance.RequestLeaveMmoSceneToBreakThrough();
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, null, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// Besides the outcome, sends the copy id and the battle time stored in BattleInfo, plus a
        /// star count computed below.
        /// </summary>
        void SendHttpRequestEndMonsterBattle(bool isWin, NetCustom custom)
        {
            CSBreakThroughBreakMonsterLevelResult msg = new CSBreakThroughBreakMonsterLevelResult();
            msg.isWin = isWin;
            msg.copyId = BattleInfo.CopyId;
            msg.battleCostTime = BattleInfo.BattleCostTime;
            // Stars start at 3 and are shared across all attacker groups. The two loss flags reset
            // for each group.
            int star = 3;
            foreach (var p in SceneManager.Instance.m_battleEngine.roomData.init_attackers)
            {
                bool bLoseMem1 = false;
                bool bLoseMem2 = false;
                foreach (var h in p.heros)
                {
                    // A dead leader costs one star and marks its partner, member One. A dead
                    // member Two costs one star and marks member Three. A flag only counts if the
                    // leader or member Two comes before its partner in p.heros.
                    if (h.isDead && h.heroTeamPos == Battle.Engine.HeroTeamPos.TEAM_LEADER)
                    {
                        bLoseMem1 = true;
                        star--;
                    }
                    if (h.isDead && h.heroTeamPos == Battle.Engine.HeroTeamPos.TEAM_MEMBER_Two)
                    {
                        bLoseMem2 = true;
                        star--;
                    }
                    // Member One costs one more star if it was marked, or if it died itself.
                    // Either way the cost is one. For example, a dead leader with a living member
                    // One gives 3 − 1 − 1 = 1.
                    if (h.heroTeamPos == Battle.Engine.HeroTeamPos.TEAM_MEMBER_One)
                    {
                        if (bLoseMem1)
                        {
                            star--;
                        }
                        else if (h.isDead)
                        {
                            star--;
                        }
                    }
                    if (h.heroTeamPos == Battle.Engine.HeroTeamPos.TEAM_MEMBER_Three)
                    {
                        if (bLoseMem2)
                        {
                            star--;
                        }
                        else if (h.isDead)
                        {
                            star--;
                        }
                    }
                    // HP and MP are scaled back the same way as in the player-enemy result:
                    // remaining ÷ battle max × stored max. A hero needs entries in both
                    // CurHeroProp and MaxHeroProp.
                    Dictionary<int, SimpleHeroProp> maxHeroProp = CurInfo.MaxHeroProp;
                    if (m_info.CurHeroProp.ContainsKey(h.heroId) && maxHeroProp != null && maxHeroProp.ContainsKey(h.heroId))
                    {
                        SimpleHeroProp max = maxHeroProp[h.heroId];
                        m_info.CurHeroProp[h.heroId].HP = h.heroAttribtueManager.hp / h.heroAttribtueManager.maxHp.value * max.HP;
                        m_info.CurHeroProp[h.heroId].MP = h.heroAttribtueManager.mp / h.heroAttribtueManager.maxMp.value * max.MP;
                        m_info.CurHeroProp[h.heroId].Anger = h.heroAttribtueManager.anger;
                        PB.SimpleHeroProp proto = new PB.SimpleHeroProp();
                        proto.anger = (float)h.heroAttribtueManager.anger;
                        proto.mp = (float)(h.heroAttribtueManager.mp / h.heroAttribtueManager.maxMp.value * max.MP);
                        proto.heroId = h.heroId;
                        proto.hp = (float)(h.heroAttribtueManager.hp / h.heroAttribtueManager.maxHp.value * max.HP);
                        msg.mySimpleHeroProp.Add(proto);
                    }
                }
            }
            // A win keeps at least 1 star, even when losses pushed the count to 0 or below. For
            // example, all four positions dead gives −1, which becomes 1. A loss always sends 0.
            if (isWin)
            {
                star = star >= 1 ? star : 1;
            }
            else
            {
                star = 0;
            }
            msg.star = star;
            foreach (var p in SceneManager.Instance.m_battleEngine.roomData.init_defenders)
            {
                foreach (var h in p.heros)
                {
                    PB.SimpleHeroProp enemyProp = new PB.SimpleHeroProp();
                    enemyProp.hp = (float)h.heroAttribtueManager.hp;
                    enemyProp.mp = (float)h.heroAttribtueManager.mp;
                    enemyProp.anger = (float)h.heroAttribtueManager.anger;
                    enemyProp.heroId = h.heroId;
                    msg.enemySimpleHeroProp.Add(enemyProp);
                }
            }
            // As in the player-enemy result, check data is sent only with a win.
            if (isWin)
            {
                var bcData = (BreakThroughBattleCheckData)SceneManager.Instance.m_battleEngine.battleTypeInterface.GetCheckBattleData();
                msg.checkData = bcData;
            }
            NetManager.Instance.SendHttp(OpDefine.CSBreakThroughBreakMonsterLevelResult, msg, new HttpHandler(OnSendHttpRequestEndMonsterBattle), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        /// <summary>
        /// Stores the server's result, which may differ from the local one, and then notifies the
        /// battle view.
        /// </summary>
        void OnSendHttpRequestEndMonsterBattle(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCBreakThroughBreakMonsterLevelResult msg = (SCBreakThroughBreakMonsterLevelResult)receiveData.GetPacketBody(OpDefine.SCBreakThroughBreakMonsterLevelResult);
                Instance.BattleInfo.IsWin = msg.isWin;
                BattleInfo.Star = msg.star;
                SceneManager.Instance.m_battleView.viewBattleTypeInterface.SetServerResult();
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(LogicCommon.SUCCESS_CODE, null, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }
        #endregion

        #region IO
        /// <summary>
        /// Decides the state lazily while it is Unkown: from m_info when the mode state is loaded,
        /// otherwise from the module's play-method summary. If neither is available it stays Unkown
        /// and is tried again on the next call.
        /// </summary>
        public TipRedState GetTipRedPointRewardState()
        {
            if (m_tipRed_pointReward == TipRedState.Unkown)
            {
                if (m_info != null)
                {
                    m_tipRed_pointReward = m_info.IsCanGetPointReward ? TipRedState.Show : TipRedState.Hide;
                }
                else
                {
                    var playMethod = PlayMethodManager.Instance.GetPlayMethod((int)DictModuleEnum.BREAK_THROUGH) as PlayMethodBREAKTHROUGHSimpleInfo;
                    if (playMethod != null)
                    {
                        m_tipRed_pointReward = playMethod.IsCanGetPointReward ? TipRedState.Show : TipRedState.Hide;
                    }
                }
            }
            return m_tipRed_pointReward;
        }

        /// <summary>
        /// Overrides the cached state directly. Setting Unkown makes the next
        /// GetTipRedPointRewardState call recompute it.
        /// </summary>
        public void SetTipRedPointRewardState(TipRedState state)
        {
            m_tipRed_pointReward = state;
        }
        #endregion

    }
}

/*
 * Keeps the client's copy of arena state and wraps every arena request to the server. Public
 * request methods put the caller's LogicDelegate and optional object into a NetCustom. They pass
 * it to a matching SendHttp method, which builds the request message and hands it to NetManager
 * along with an On handler. On success each handler reads the response body and updates state: the
 * ArenaInfo, the reward infos, the rank and point fields, or the player's arena team. It then
 * calls the delegate with 0 and a result; on failure it passes the packet to
 * LogicCommon.HandleNetError. Most handlers and the attack request read CurArenaInfo, so the
 * enter-arena request has to succeed first. A battle runs from an attack or replay response, which
 * stores seeds in a new ArenaBattleInfo and leaves the MMO scene, to the end-battle request, which
 * sends those seeds back and records the rank change.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel.PB;

namespace CysaVel
{
    /// <summary>
    /// Singleton reached through Instance. Its fields hold the latest server responses, and they
    /// live until Release drops the instance.
    /// </summary>
    public class ArenaManager
    {
        /// <summary>
        /// Created lazily by Instance and set back to null by Release.
        /// </summary>
        private static ArenaManager m_instance;
                                                           
        private ArenaInfo m_arenaInfo;  // 竞技场基础数据                                                  
        private ArenaRankRewardInfo m_rankRewardInfo; // 竞技场排名奖励信息
        private ArenaPointRewardInfo m_pointRewardInfo; // 竞技场积分奖励信息
        /// <summary>
        /// These three are written from SCArenaResult in OnSendRequestEndArenaBattle (beforeRank,
        /// afterRank, gainPoint). They keep the last battle's values until the next result arrives
        /// or a caller sets them through the public properties.
        /// </summary>
        private int m_oldRankNum; // 战斗前名次
        private int m_curRankNum; // 战斗后名次
        private int m_curPoint; // 当次积分

        /// <summary>
        /// Cached red-dot states for the point and rank rewards. Unkown means the next Get call
        /// recomputes the state from arena data, while Show or Hide is returned as cached until a
        /// setter or a handler changes it.
        /// </summary>
        private TipRedState m_tipRed_pointReward = TipRedState.Unkown;
        private TipRedState m_tipRed_rankReward = TipRedState.Unkown;

        public ArenaManager() { }

        /// <summary>
        /// Builds the instance on first access and runs Init before returning it, so any later call
        /// sees an initialised manager.
        /// </summary>
        public static ArenaManager Instance 
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new ArenaManager();
                    m_instance.Init();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// Calls Destory on the current instance and then clears the static reference. The next
        /// Instance access therefore builds a fresh manager with empty arena data, zeroed ranks and
        /// Unkown red dots. If no instance exists, the reference simply stays null.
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
        /// Releases the singleton itself. Code still holding this object can use it, but Instance
        /// will hand out a new one afterwards.
        /// </summary>
        public void Exit()
        {
            Release();
        }

        //服务器数据接口
        public ArenaInfo CurArenaInfo
        {
            // Null until OnSendHttpGetEnterArenaInfo succeeds the first time. Most later handlers
            // and the attack requests dereference it.
            get { return m_arenaInfo; }
        }

        /// <summary>
        /// Null until OnSendHttpGetArenaTopRankRewarsInfo succeeds. The rank-reward receive handler
        /// calls into it directly.
        /// </summary>
        public ArenaRankRewardInfo RankRewardInfo
        {
            get { return m_rankRewardInfo; }
        }

        /// <summary>
        /// Null until OnSendHttpGetArenaPointRewarsInfo succeeds. The point-reward receive handler
        /// calls into it directly.
        /// </summary>
        public ArenaPointRewardInfo PointRewardInfo
        {
            get { return m_pointRewardInfo; }
        }

        public int OldRankNum
        {
            get 
            {
                return m_oldRankNum;
            }
            set 
            {
                m_oldRankNum = value;
            }
        }

        public int CurRankNum
        {
            get 
            {
                return m_curRankNum;
            }
            set 
            {
                m_curRankNum = value;
            }
        }

        public int CurPoint
        {
            get
            {
                return m_curPoint;
            }
            set
            {
                m_curPoint = value;
            }
        }

        // 请求
        #region 请求平台数据
        // 竞技场阵容布阵
        public void InitArenaTeam(Dictionary<int,int> arenaTeam,LogicDelegate callBack,object customData = null)
        {
            // Every public request in these regions follows this pattern. The callback and
            // customData ride along with the request as userCustomData and come back in the
            // handler, which passes customData unchanged as the delegate's third argument.
            NetCustom customCallBack = new NetCustom();
            customCallBack.customDelegate = callBack;
            customCallBack.customObj = customData;
            SendHttpInitArenaTeam(arenaTeam,customCallBack);
        }

        // 请求竞技场数据
        public void GetEnterArenaInfo(LogicDelegate callBack, object customData = null)
        {
            NetCustom customCallBack = new NetCustom();
            customCallBack.customDelegate = callBack;
            customCallBack.customObj = customData;
            SendHttpGetEnterArenaInfo(customCallBack);
        }

        // 刷新竞技场可挑战人数
        public void RefreshPlayers(LogicDelegate callBack, object customData = null)
        {
            NetCustom customCallBack = new NetCustom();
            customCallBack.customDelegate = callBack;
            customCallBack.customObj = customData;
            SendHttpRefreshPlayers(customCallBack);
        }

        // 购买攻击次数
        public void BuyAttackNumCount(bool useGoods, LogicDelegate callBack, object customData = null)
        {
            NetCustom customCallBack = new NetCustom();
            customCallBack.customDelegate = callBack;
            customCallBack.customObj = customData;
            SendHttpBuyAttackNum(useGoods, customCallBack);
        }

        // 重置攻击CD
        public void ResetAttackCD(LogicDelegate callBack, object customData = null)
        {
            NetCustom customCallBack = new NetCustom();
            customCallBack.customDelegate = callBack;
            customCallBack.customObj = customData;
            SendHttpResetAttackCD(customCallBack);
        }

        // 修改竞技场宣言
        public void WriteSlogan(string slogan, LogicDelegate callBack, object customData = null)
        {
            NetCustom customCallBack = new NetCustom();
            customCallBack.customDelegate = callBack;
            customCallBack.customObj = customData;
            SendHttpWriteSlogan(slogan,customCallBack);
        }

        // 竞技场膜拜
        public void Worship(long playerId, LogicDelegate callBack, object customData = null)
        {
            NetCustom customCallBack = new NetCustom();
            customCallBack.customDelegate = callBack;
            customCallBack.customObj = customData;
            SendHttpWorship(playerId, customCallBack);
        }

        // 竞技场一键膜拜
        public void WorshipOneKey(LogicDelegate callBack, object customData = null)
        {
            NetCustom customCallBack = new NetCustom();
            customCallBack.customDelegate = callBack;
            customCallBack.customObj = customData;
            SendHttpWorshipOneKey(customCallBack);
        }

        // 竞技场战报(通知)
        public void GetBattleLogs(LogicDelegate callBack, object customData = null)
        {
            NetCustom customCallBack = new NetCustom();
            customCallBack.customDelegate = callBack;
            customCallBack.customObj = customData;
            SendHttpGetBattleLogs(customCallBack);
        }

        // 竞技场前三排名奖励数据
        public void GetArenaTopRankRewardsInfo(LogicDelegate callBack, object customData = null)
        {
            // Fills RankRewardInfo afresh and sets the rank red dot from it. The delegate receives
            // the new reward info.
            NetCustom customCallBack = new NetCustom();
            customCallBack.customDelegate = callBack;
            customCallBack.customObj = customData;
            SendHttpGetArenaTopRankRewarsInfo(customCallBack);
        }

        // 竞技场前三积分数据
        public void GetArenaPointRewardsInfo(LogicDelegate callBack, object customData = null)
        {
            // Fills PointRewardInfo afresh and sets the point red dot from it. The delegate
            // receives the new reward info.
            NetCustom customCallBack = new NetCustom();
            customCallBack.customDelegate = callBack;
            customCallBack.customObj = customData;
            SendHttpGetArenaPointRewarsInfo(customCallBack);
        }

        // 领取排名奖励
        public void ReceiveArenaTopRankReward(int rewardId, LogicDelegate callBack, object customData = null)
        {
            // Needs RankRewardInfo to be loaded first, because the handler updates it in place.
            NetCustom customCallBack = new NetCustom();
            customCallBack.customDelegate = callBack;
            customCallBack.customObj = customData;
            SendHttpRecevieArenaTopRankReward(rewardId,customCallBack);
        }

        // 领取积分奖励
        public void ReceiveArenaPointReward(List<int> rewardIds, LogicDelegate callBack, object customData = null)
        {
            // Needs PointRewardInfo to be loaded first. rewardIds must be non-null, since it is
            // read element by element.
            NetCustom customCallBack = new NetCustom();
            customCallBack.customDelegate = callBack;
            customCallBack.customObj = customData;
            SendHttpRecevieArenaPointReward(rewardIds, customCallBack);
        }
        #endregion

        #region 战斗前请求
        /// <summary>
        /// Unlike InitArenaTeam, this sends each hero as alive and not EMP, tagged with the current
        /// player's uid. The handler stores the team returned by the server.
        /// </summary>
        public void RequestChangeArenaTeam(Dictionary<int, int> arenaTeam, LogicDelegate callBack, object customData = null)
        {
            NetCustom customCallBack = new NetCustom();
            customCallBack.customDelegate = callBack;
            customCallBack.customObj = customData;
            SendHttpRequestChangeArenaTeam(arenaTeam, customCallBack);
        }

        /// <summary>
        /// Sends the team stored on the current player, not one passed in. A successful response
        /// starts the live battle through EnterAreanBattle.
        /// </summary>
        public void RequestEnterArenaBattle(long enmId, int enmRank, LogicDelegate callBack, object customData = null)
        {
            NetCustom customCallBack = new NetCustom();
            customCallBack.customDelegate = callBack;
            customCallBack.customObj = customData;
            SendHttpRequestEnterPvpBattle(enmId, enmRank, customCallBack);
        }

        /// <summary>
        /// Sends the same CSArenaAttack request as RequestEnterArenaBattle. The only difference is
        /// that success ends in EnterAreanCalculateBattle.
        /// </summary>
        public void RequestEnterArenaBattleCalculate(long enmId, int enmRank, LogicDelegate callBack, object customData = null)
        {
            NetCustom customCallBack = new NetCustom();
            customCallBack.customDelegate = callBack;
            customCallBack.customObj = customData;
            SendHttpRequestEnterPvpBattleCalculate(enmId, enmRank, customCallBack);
        }
        #endregion


        #region 战斗后请求
        // 战斗结束请求
        public void RequestEndArenaBattle(bool isWin, LogicDelegate callBack, object customData = null)
        {
            NetCustom customCallBack = new NetCustom();
            customCallBack.customDelegate = callBack;
            customCallBack.customObj = customData;
            // Writes the local result onto the BattleInfo stored by the last attack or replay
            // response, so one of those must have succeeded. The end-battle handler later
            // overwrites IsWin with the server's verdict.
            CurArenaInfo.BattleInfo.IsWin = isWin;
            SendHttpEndArenaBattle(isWin, customCallBack);
        }
        #endregion

        #region HTTP数据发送请求

        /// <summary>
        /// Makes one BattleHero per dictionary entry, with the key as roleType and the value as
        /// heroId. An empty dictionary sends an empty hero list.
        /// </summary>
        public void SendHttpInitArenaTeam(Dictionary<int,int> arenaTeam, NetCustom custom)
        {
            CSInitArenaTeam msg = new CSInitArenaTeam();
            foreach (KeyValuePair<int,int> kv in arenaTeam)
            {
                BattleHero data = new BattleHero();
                data.roleType = kv.Key;
                data.heroId = kv.Value;
                msg.heros.Add(data);
            }

            NetManager.Instance.SendHttp(
                OpDefine.CSInitArenaTeam,
                msg,
                OnSendHttpInitArenaTeam,
                custom,
                true,
                true,
                (int)NetProcType.CHECK_TIMEOUT);
        }

        /// <summary>
        /// On success the player's arena team is replaced with the hero list the server returns,
        /// which may differ from what was sent. The delegate then gets a null result.
        /// </summary>
        public void OnSendHttpInitArenaTeam(ReceivedPacket receiveData, bool bSuccess)
        {
            // The cast works because every sender in this class passes a NetCustom as the custom
            // data.
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                // Reads the body under the response opcode that pairs with the CS opcode sent.
                SCInitArenaTeam msg = (SCInitArenaTeam)receiveData.GetPacketBody(OpDefine.SCInitArenaTeam);

                UserManager.Instance.CurPlayer.UpdateArenaTeam(msg.heros);

                // 外部请求回调
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, null, custom.customObj);
                }
            }
            else
            {
                // This handler does not call the delegate on failure itself. Whatever the caller
                // sees is left to HandleNetError, which receives the NetCustom.
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        public void SendHttpGetEnterArenaInfo(NetCustom custom)
        {

            // The enter request carries no fields. The server returns the whole arena state.
            CSEnterArena msg = new CSEnterArena();

            NetManager.Instance.SendHttp(
                OpDefine.CSEnterArena,
                msg,
                OnSendHttpGetEnterArenaInfo,
                custom,
                true,
                true,
                (int)NetProcType.CHECK_TIMEOUT);
        }

        public void OnSendHttpGetEnterArenaInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCEnterArena msg = (SCEnterArena)receiveData.GetPacketBody(OpDefine.SCEnterArena);

                // A new ArenaInfo replaces the old one instead of being updated. Code holding the
                // previous object will not see later changes made through CurArenaInfo.
                m_arenaInfo = new ArenaInfo();
                m_arenaInfo.InitData(msg);

                // Each state is reset to Unkown before its Get call, which forces a recompute from
                // the new data instead of returning a stale Show or Hide. m_arenaInfo is now set,
                // so the rank check takes its IsCanGetRankReward branch.
                m_tipRed_pointReward = TipRedState.Unkown;
                GetTipRedPointRewardState();
                m_tipRed_rankReward = TipRedState.Unkown;
                GetTipRedRankRewardState();
                // 外部请求回调
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, m_arenaInfo, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        public void SendHttpRefreshPlayers(NetCustom custom)
        {

            CSChangeArenaEnemy msg = new CSChangeArenaEnemy();

            NetManager.Instance.SendHttp(
                OpDefine.CSChangeArenaEnemy,
                msg,
                OnSendHttpRefreshPlayers,
                custom,
                true,
                true,
                (int)NetProcType.CHECK_TIMEOUT);
        }

        public void OnSendHttpRefreshPlayers(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                // Replaces the challengeable player list and the refresh count in place on
                // CurArenaInfo. The delegate receives that same object.
                SCChangeArenaEnemy msg = (SCChangeArenaEnemy)receiveData.GetPacketBody(OpDefine.SCChangeArenaEnemy);

                // 更新数据
                CurArenaInfo.UpdatePlayers(msg.playerInfos);
                // changeEnemyCount comes from the server, so the client does not count refreshes
                // itself.
                CurArenaInfo.UpdateRefreshPlayersCount(msg.changeEnemyCount);

                // 外部请求回调
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, CurArenaInfo, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        public void SendHttpBuyAttackNum(bool useGoods, NetCustom custom)
        {

            CSBuyArenaAttackNum msg = new CSBuyArenaAttackNum();
            // Selects whether the purchase uses the arena card goods.
            msg.useArenaCardGoods = useGoods;

            NetManager.Instance.SendHttp(
                OpDefine.CSBuyArenaAttackNum,
                msg,
                OnSendHttpBuyAttackNum,
                custom,
                true,
                true,
                (int)NetProcType.CHECK_TIMEOUT);
        }

        public void OnSendHttpBuyAttackNum(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                // Both the remaining attacks and the bought count come from the response and are
                // written together by UpdateAttackNum.
                SCBuyArenaAttackNum msg = (SCBuyArenaAttackNum)receiveData.GetPacketBody(OpDefine.SCBuyArenaAttackNum);

                // 更新数据
                CurArenaInfo.UpdateAttackNum(msg.leftAttackNum, msg.buyAttackNumCount);

                // 外部请求回调
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, CurArenaInfo, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        public void SendHttpResetAttackCD(NetCustom custom)
        {

            CSResetArenaAttackCd msg = new CSResetArenaAttackCd();

            NetManager.Instance.SendHttp(
                OpDefine.CSResetArenaAttackCd,
                msg,
                OnSendHttpResetAttackCD,
                custom,
                true,
                true,
                (int)NetProcType.CHECK_TIMEOUT);
        }

        public void OnSendHttpResetAttackCD(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                // Only the reset count is stored from the response. The delegate receives
                // CurArenaInfo.
                SCResetArenaAttackCd msg = (SCResetArenaAttackCd)receiveData.GetPacketBody(OpDefine.SCResetArenaAttackCd);

                // 更新数据
                CurArenaInfo.UpdateResetAttackCD(msg.resetCdCount);

                // 外部请求回调
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, CurArenaInfo, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        public void SendHttpWriteSlogan(string slogan, NetCustom custom)
        {

            CSWriteArenaSlogan msg = new CSWriteArenaSlogan();
            // The text is sent as given. The stored slogan comes from the response.
            msg.slogan = slogan;

            NetManager.Instance.SendHttp(
                OpDefine.CSWriteArenaSlogan,
                msg,
                OnSendHttpWriteSlogan,
                custom,
                true,
                true,
                (int)NetProcType.CHECK_TIMEOUT);
        }

        public void OnSendHttpWriteSlogan(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                // UpdateSlogan is given msg.slogan, so the stored slogan is whatever the server
                // accepted.
                SCWriteArenaSlogan msg = (SCWriteArenaSlogan)receiveData.GetPacketBody(OpDefine.SCWriteArenaSlogan);

                // 更新数据
                CurArenaInfo.UpdateSlogan(msg.slogan);

                // 外部请求回调
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, CurArenaInfo, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        public void SendHttpWorship(long playerId, NetCustom custom)
        {

            CSArenaWorshipPlayer msg = new CSArenaWorshipPlayer();
            msg.playerId = playerId;

            NetManager.Instance.SendHttp(
                OpDefine.CSArenaWorshipPlayer,
                msg,
                OnSendHttpWorship,
                custom,
                true,
                true,
                (int)NetProcType.CHECK_TIMEOUT);
        }

        public void OnSendHttpWorship(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCArenaWorshipPlayer msg = (SCArenaWorshipPlayer)receiveData.GetPacketBody(OpDefine.SCArenaWorshipPlayer);
                // The worshipped player's id is not in the response, so it is read back from the
                // body of the sent packet kept on receiveData.
                CSArenaWorshipPlayer content = (CSArenaWorshipPlayer)receiveData.sendPackt.kBody;
                // 更新数据
                CurArenaInfo.UpdateArenaPlayerWorshipNum(content.playerId, msg.playerWorshipNum);
                // After the target player's worship count is updated, the worship list is
                // replaced.
                CurArenaInfo.UpdateWorships(msg.worshipList);

                // Here the delegate's result is the coin gained, an int, rather than CurArenaInfo.
                int gainCoin = msg.getCoin;
                // 外部请求回调
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, gainCoin, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        public void SendHttpWorshipOneKey(NetCustom custom)
        {

            CSArenaWorshipOneKey msg = new CSArenaWorshipOneKey();

            NetManager.Instance.SendHttp(
                OpDefine.CSArenaWorshipOneKey,
                msg,
                OnSendHttpWorshipOneKey,
                custom,
                true,
                true,
                (int)NetProcType.CHECK_TIMEOUT);
        }

        public void OnSendHttpWorshipOneKey(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                // One-key worship also refreshes the current rank and the player list before the
                // worship list. The delegate then gets the coin total.
                SCArenaWorshipOneKey msg = (SCArenaWorshipOneKey)receiveData.GetPacketBody(OpDefine.SCArenaWorshipOneKey);
                CurArenaInfo.UpdateCurRank(msg.rankNum);
                CurArenaInfo.UpdatePlayers(msg.playerInfos);
                CurArenaInfo.UpdateWorships(msg.worshipList);
                int gainCoin = msg.getCoin;
                // 外部请求回调
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, gainCoin, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        public void SendHttpGetBattleLogs(NetCustom custom)
        {

            CSGetArenaBattleLogs msg = new CSGetArenaBattleLogs();

            NetManager.Instance.SendHttp(
                OpDefine.CSGetArenaBattleLogs,
                msg,
                OnSendHttpGetBattleLogs,
                custom,
                true,
                true,
                (int)NetProcType.CHECK_TIMEOUT);
        }

        public void OnSendHttpGetBattleLogs(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                // The logs are wrapped into ArenaBattleLog objects and handed only to the
                // delegate; the manager keeps no copy.
                SCGetArenaBattleLogs msg = (SCGetArenaBattleLogs)receiveData.GetPacketBody(OpDefine.SCGetArenaBattleLogs);

                // 更新数据
                List<ArenaBattleLog> logList = new List<ArenaBattleLog>();
                // One ArenaBattleLog per entry in msg.logs, in order. An empty log list gives an
                // empty list to the callback.
                for (int i = 0; i < msg.logs.Count; i++)
                {
                    ArenaBattleLog log = new ArenaBattleLog();
                    log.InitData(msg.logs[i]);
                    logList.Add(log);
                }

                // 外部请求回调
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, logList, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        public void SendHttpGetArenaTopRankRewarsInfo(NetCustom custom)
        {

            CSGetArenaTopRankRewardsInfo msg = new CSGetArenaTopRankRewardsInfo();

            NetManager.Instance.SendHttp(
                OpDefine.CSGetArenaTopRankRewardsInfo,
                msg,
                OnSendHttpGetArenaTopRankRewarsInfo,
                custom,
                true,
                true,
                (int)NetProcType.CHECK_TIMEOUT);
        }

        public void OnSendHttpGetArenaTopRankRewarsInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCGetArenaTopRankRewardsInfo msg = (SCGetArenaTopRankRewardsInfo)receiveData.GetPacketBody(OpDefine.SCGetArenaTopRankRewardsInfo);

                // The previous rank-reward info is discarded. The red dot is set to Show if any
                // reward is still unclaimed and to Hide otherwise, whatever state was cached
                // before.
                m_rankRewardInfo = new ArenaRankRewardInfo();
                m_rankRewardInfo.InitData(msg);

                // 红点状态
                if (m_rankRewardInfo.IsHaveNotReceived())
                {
                    SetTipRedRankRewardState(TipRedState.Show);
                }
                else
                {
                    SetTipRedRankRewardState(TipRedState.Hide);
                }
                // 外部请求回调
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, RankRewardInfo, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        public void SendHttpGetArenaPointRewarsInfo(NetCustom custom)
        {
            CSGetArenaPointRewardsInfo msg = new CSGetArenaPointRewardsInfo();

            NetManager.Instance.SendHttp(
                OpDefine.CSGetArenaPointRewardsInfo,
                msg,
                OnSendHttpGetArenaPointRewarsInfo,
                custom,
                true,
                true,
                (int)NetProcType.CHECK_TIMEOUT);
        }

        public void OnSendHttpGetArenaPointRewarsInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCGetArenaPointRewardsInfo msg = (SCGetArenaPointRewardsInfo)receiveData.GetPacketBody(OpDefine.SCGetArenaPointRewardsInfo);

                // Same pattern as the rank rewards. A new info object replaces the old one, and
                // the point red dot is set directly from whether anything is unclaimed.
                m_pointRewardInfo = new ArenaPointRewardInfo();
                m_pointRewardInfo.InitData(msg);

                // 红点状态
                if (m_pointRewardInfo.IsHaveNotReceived())
                {
                    SetTipRedPointRewardState(TipRedState.Show);
                }
                else
                {
                    SetTipRedPointRewardState(TipRedState.Hide);
                }
                // 外部请求回调
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, PointRewardInfo, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        public void SendHttpRecevieArenaTopRankReward(int rewardId, NetCustom custom)
        {

            CSReceiveArenaTopRankReward msg = new CSReceiveArenaTopRankReward();
            msg.rewardId = rewardId;

            NetManager.Instance.SendHttp(
                OpDefine.CSReceiveArenaTopRankReward,
                msg,
                OnSendHttpRecevieArenaTopRankReward,
                custom,
                true,
                true,
                (int)NetProcType.CHECK_TIMEOUT);
        }

        public void OnSendHttpRecevieArenaTopRankReward(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCReceiveArenaTopRankReward msg = (SCReceiveArenaTopRankReward)receiveData.GetPacketBody(OpDefine.SCReceiveArenaTopRankReward);

                // Updates the existing info in place from the server's received list, then
                // recomputes the red dot. For example, claiming the last open reward leaves
                // nothing unclaimed, which gives Hide.
                RankRewardInfo.UpdateReceivedRewardList(msg.receivedRewardList);

                // 红点状态
                if (RankRewardInfo.IsHaveNotReceived())
                {
                    SetTipRedRankRewardState(TipRedState.Show);
                }
                else
                {
                    SetTipRedRankRewardState(TipRedState.Hide);
                }

                // 外部请求回调
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, RankRewardInfo, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        public void SendHttpRecevieArenaPointReward(List<int> rewardIds, NetCustom custom)
        {

            CSReceiveArenaPointReward msg = new CSReceiveArenaPointReward();
            // Copies the ids one by one into the message's list. An empty list sends a request
            // with no ids.
            for (int i = 0; i < rewardIds.Count; i++)
            {
                msg.rewardIds.Add(rewardIds[i]);
            }

            NetManager.Instance.SendHttp(
                OpDefine.CSReceiveArenaPointReward,
                msg,
                OnSendHttpRecevieArenaPointReward,
                custom,
                true,
                true,
                (int)NetProcType.CHECK_TIMEOUT);
        }

        public void OnSendHttpRecevieArenaPointReward(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCReceiveArenaPointReward msg = (SCReceiveArenaPointReward)receiveData.GetPacketBody(OpDefine.SCReceiveArenaPointReward);

                // Updates in place and recomputes the point red dot, just as the rank-reward
                // handler does.
                PointRewardInfo.UpdateReceivedRewardList(msg.receivedRewardList);

                // 红点状态
                if (PointRewardInfo.IsHaveNotReceived())
                {
                    SetTipRedPointRewardState(TipRedState.Show);
                }
                else
                {
                    SetTipRedPointRewardState(TipRedState.Hide);
                }

                // 外部请求回调
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, PointRewardInfo, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        public void SendHttpRequestChangeArenaTeam(Dictionary<int, int> arenaTeam, NetCustom custom)
        {


            CSArenaChangeTeam msg = new CSArenaChangeTeam();

            // Each entry becomes a hero marked alive and not EMP, with the current player's uid.
            // The key is used as roleType and the value as heroId.
            foreach (int roleType in arenaTeam.Keys)
            {
                BattleHero data = new BattleHero();
                data.heroId = arenaTeam[roleType];
                data.isDead = (int)BattleHeroState.ALIVE;
                data.isEmp = (int)BattleHeroState.NO_EMP;
                data.playerId = UserManager.Instance.CurPlayer.Uid;
                data.roleType = roleType;
                msg.myTeam.Add(data);
            }

            NetManager.Instance.SendHttp(
                OpDefine.CSArenaChangeTeam,
                msg,
                OnSendHttpRequestChangeArenaTeam,
                custom,
                true,
                true,
                (int)NetProcType.CHECK_TIMEOUT);
        }

        public void OnSendHttpRequestChangeArenaTeam(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                // The team stored on the player is the one echoed by the server.
                SCArenaChangeTeam msg = (SCArenaChangeTeam)receiveData.GetPacketBody(OpDefine.SCArenaChangeTeam);

                UserManager.Instance.CurPlayer.UpdateArenaTeam(msg.myTeam);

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

        public void SendHttpRequestEnterPvpBattle(long enmid, int enmRank, NetCustom custom)
        {

            CSArenaAttack msg = new CSArenaAttack();

            // The team comes from CurPlayer.ArenaTeam. A team change made just before has to
            // finish first, or the old team is sent.
            foreach (int roleType in UserManager.Instance.CurPlayer.ArenaTeam.Keys)
            {
                BattleHero data = new BattleHero();
                data.heroId = UserManager.Instance.CurPlayer.ArenaTeam[roleType];
                data.isDead = (int)BattleHeroState.ALIVE;
                data.isEmp = (int)BattleHeroState.NO_EMP;
                data.playerId = UserManager.Instance.CurPlayer.Uid;
                data.roleType = roleType;
                msg.myTeam.Add(data);
            }

            // Reads CurRank from CurArenaInfo, so the enter-arena data must already be loaded.
            msg.myRank = CurArenaInfo.CurRank;
            msg.otherPlayerId = enmid;
            msg.enmRank = enmRank;
            msg.version = string.Empty;

            NetManager.Instance.SendHttp(
                OpDefine.CSArenaAttack,
                msg,
                OnSendRequestEnterPvpBattleCallBack,
                custom,
                true,
                true,
                (int)NetProcType.CHECK_TIMEOUT);
        }

        /// <summary>
        /// The order is: callback, then the new BattleInfo, then the scene change. The delegate
        /// runs while CurArenaInfo.BattleInfo still points to the previous battle's object.
        /// </summary>
        public void OnSendRequestEnterPvpBattleCallBack(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCArenaAttack msg = (SCArenaAttack)receiveData.GetPacketBody(OpDefine.SCArenaAttack);

                // 外部请求回调
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, null, custom.customObj);
                }

                // 记录战斗服务器数据                                                                
                ArenaBattleInfo battleInfo = new ArenaBattleInfo(ArenaBattleInfoEnum.ARENA);
                // The new object is attached before its fields are set. It is a reference, so the
                // fields filled below are what later readers see.
                CurArenaInfo.BattleInfo = battleInfo;
                // false marks a live attack, as opposed to a replay.
                battleInfo.IsRecordPlay = false;
                // The seeds are kept so that SendHttpEndArenaBattle can return them with the
                // result.
                battleInfo.Randomseed = msg.randomSeed;
                battleInfo.Seed = msg.seed;
                battleInfo.IsCheckBattle = msg.checkBattle;
                battleInfo.attackedPlayerInfo = msg.attackedPlayerInfo;
                battleInfo.attackPlayerInfo = msg.attackPlayerInfo;

                // 进入战斗
                EnterAreanBattle();
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// Asks for the replay of one recorded battle by id. There is no public wrapper, so the
        /// caller supplies the NetCustom.
        /// </summary>
        public void SendHttpRequestRecordBattle(long battleid, NetCustom custom)
        {

            CSArenaRecordPlay msg = new CSArenaRecordPlay();
            msg.battleId = battleid;
            NetManager.Instance.SendHttp(
                OpDefine.CSArenaRecordPlay,
                msg,
                OnSendRequestRecordBattleCallBack,
                custom,
                true,
                true,
                (int)NetProcType.CHECK_TIMEOUT);
        }

        public void OnSendRequestRecordBattleCallBack(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                // Unlike the attack handler, success here does not call the delegate. It goes
                // straight to storing the battle data and entering the battle.
                SCArenaRecordPlay msg = (SCArenaRecordPlay)receiveData.GetPacketBody(OpDefine.SCArenaRecordPlay);

                // 记录战斗服务器数据                                                                
                ArenaBattleInfo battleInfo = new ArenaBattleInfo(ArenaBattleInfoEnum.ARENA);
                CurArenaInfo.BattleInfo = battleInfo;
                // true marks this battle as a replay of a recorded battle.
                battleInfo.IsRecordPlay = true;
                battleInfo.Randomseed = msg.randomSeed;
                battleInfo.Seed = msg.seed;
                battleInfo.attackedPlayerInfo = msg.attackedPlayerInfo;
                battleInfo.attackPlayerInfo = msg.attackPlayerInfo;

                // 进入战斗
                EnterAreanBattle();
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }
        /// <summary>
        /// Builds the same request as SendHttpRequestEnterPvpBattle. Only the response handler
        /// differs.
        /// </summary>
        public void SendHttpRequestEnterPvpBattleCalculate(long enmid, int enmRank, NetCustom custom)
        {

            CSArenaAttack msg = new CSArenaAttack();

            foreach (int roleType in UserManager.Instance.CurPlayer.ArenaTeam.Keys)
            {
                BattleHero data = new BattleHero();
                data.heroId = UserManager.Instance.CurPlayer.ArenaTeam[roleType];
                data.isDead = (int)BattleHeroState.ALIVE;
                data.isEmp = (int)BattleHeroState.NO_EMP;
                data.playerId = UserManager.Instance.CurPlayer.Uid;
                data.roleType = roleType;
                msg.myTeam.Add(data);
            }

            msg.myRank = CurArenaInfo.CurRank;
            msg.otherPlayerId = enmid;
            msg.enmRank = enmRank;
            msg.version = string.Empty;

            NetManager.Instance.SendHttp(
                OpDefine.CSArenaAttack,
                msg,
                OnSendRequestEnterPvpBattleCallBackCalculate,
                custom,
                true,
                true,
                (int)NetProcType.CHECK_TIMEOUT);
        }

        public void OnSendRequestEnterPvpBattleCallBackCalculate(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                // Fills BattleInfo just as the live attack handler does, then enters the calculate
                // variant of the arena scene.
                SCArenaAttack msg = (SCArenaAttack)receiveData.GetPacketBody(OpDefine.SCArenaAttack);

                // 外部请求回调
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, null, custom.customObj);
                }

                // 记录战斗服务器数据                                                                
                ArenaBattleInfo battleInfo = new ArenaBattleInfo(ArenaBattleInfoEnum.ARENA);
                CurArenaInfo.BattleInfo = battleInfo;
                battleInfo.IsRecordPlay = false;
                battleInfo.Randomseed = msg.randomSeed;
                battleInfo.Seed = msg.seed;
                battleInfo.attackedPlayerInfo = msg.attackedPlayerInfo;
                battleInfo.attackPlayerInfo = msg.attackPlayerInfo;
                battleInfo.IsCheckBattle = msg.checkBattle;
                // 进入战斗
                EnterAreanCalculateBattle();
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// Leaves the MMO scene for the arena only if the current stage is the MMO battle stage.
        /// From any other stage it does nothing.
        /// </summary>
        public void EnterAreanBattle()
        {
            if (StageMgr.Inst().GetCurStageType() == EStageType.eStageMMoBattle)
            {
                SceneManager.Instance.RequestLeaveMmoSceneToArena();
            }
        }

        /// <summary>
        /// Same stage check as EnterAreanBattle, but it requests the calculate variant of the arena
        /// scene.
        /// </summary>
        public void EnterAreanCalculateBattle()
        {
            if (StageMgr.Inst().GetCurStageType() == EStageType.eStageMMoBattle)
            {
                SceneManager.Instance.RequestLeaveMmoSceneToArenaCalculate();
            }
        }

        public void SendHttpEndArenaBattle(bool iswin, NetCustom custom)
        {
            CSArenaResult msg = new CSArenaResult();
            // Converts the bool to the BattleResult enum's int: Win for true, Lose for false.
            msg.result = iswin ? (int)ArenaBattleLog.BattleResult.Win : (int)ArenaBattleLog.BattleResult.Lose;
            // Returns the seeds stored when the battle began, so BattleInfo must still be the one
            // from that attack or replay.
            msg.seed = CurArenaInfo.BattleInfo.Seed;
            msg.randomSeed = CurArenaInfo.BattleInfo.Randomseed;
            // Check data is read from the running battle engine and sent only for a win. A loss
            // sends none.
            if (iswin)
            {
                ArenaBattleCheckData checkData = (ArenaBattleCheckData)SceneManager.Instance.m_battleEngine.battleTypeInterface.GetCheckBattleData();
                msg.checkData = checkData;
            }

            NetManager.Instance.SendHttp(
                OpDefine.CSArenaResult,
                msg,
                OnSendRequestEndArenaBattle,
                custom,
                true,
                true,
                (int)NetProcType.CHECK_TIMEOUT);
        }

        public void OnSendRequestEndArenaBattle(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCArenaResult msg = (SCArenaResult)receiveData.GetPacketBody(OpDefine.SCArenaResult);

                // The server's before and after ranks and point gain are kept on the manager for
                // result screens to read.
                OldRankNum = msg.beforeRank;
                CurRankNum = msg.afterRank;
                CurPoint = msg.gainPoint;

                // Any result value other than Lose counts as a win. For example, Win gives true
                // and Lose gives false.
                CurArenaInfo.BattleInfo.IsWin = msg.result == (int)ArenaBattleLog.BattleResult.Lose ? false : true;

                // Runs after IsWin has been set from the server, so the event follows the server's
                // verdict, not the local one.
                SendPushPayArenaFail(CurArenaInfo.BattleInfo.AttactedPlayerId, CurArenaInfo.BattleInfo.IsWin);

                // 外部回调
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, null, custom.customObj);
                }
                // Called after the delegate, to tell the battle view that the server result has
                // arrived.
                SceneManager.Instance.m_battleView.viewBattleTypeInterface.SetServerResult();
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// Sends a scene event carrying the attacked player's id, but only for a loss. A win sends
        /// nothing.
        /// </summary>
        private void SendPushPayArenaFail(long playerid, bool isWin)
        {
            if (!isWin)
            {
                SEVT_PushPayCondition_ArenaFail e = new SEVT_PushPayCondition_ArenaFail();
                e.playid = playerid;
                SceneEventManager.SendEvent(e);
            }
        }

        #endregion

        #region 扫荡

        /// <summary>
        /// Has no customData parameter, so the delegate's third argument is null.
        /// </summary>
        public void SendArenaSweepInfo(long targetId, LogicDelegate callBack)
        {
            CSArenaSweep msg = new CSArenaSweep();
            msg.targetId = targetId;
            NetCustom customCallBack = new NetCustom();
            customCallBack.customDelegate = callBack;
            customCallBack.customObj = null;
            NetManager.Instance.SendHttp(OpDefine.CSArenaSweep, msg, OnSendArenaSweepInfo, customCallBack, true, true, (int)NetProcType.CHECK_TIMEOUT);
        }

        void OnSendArenaSweepInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCArenaSweep sweepMsg = (SCArenaSweep)receiveData.GetPacketBody(OpDefine.SCArenaSweep);

                // Only the remaining attacks come from the sweep response. The daily bought count
                // is passed back unchanged, so UpdateAttackNum keeps it.
                CurArenaInfo.UpdateAttackNum(sweepMsg.leftAttackNum, CurArenaInfo.BuyAttackNumDayCount);

                //外部回调
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, sweepMsg.sweepInfo, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

		#endregion

		#region 功能红点

		/// <summary>
		/// When the state is Unkown, it is computed from m_arenaInfo.IsCanGetPointReward and
		/// cached, so the arena info must already be loaded. Otherwise the cached state is
		/// returned.
		/// </summary>
		public TipRedState GetTipRedPointRewardState ()
		{
			if (m_tipRed_pointReward == TipRedState.Unkown)
			{
				m_tipRed_pointReward = m_arenaInfo.IsCanGetPointReward ? TipRedState.Show : TipRedState.Hide;
			}
			return m_tipRed_pointReward;
		}

		/// <summary>
		/// Setting Unkown here makes the next Get recompute the state from arena data.
		/// </summary>
		public void SetTipRedPointRewardState(TipRedState state)
		{
			m_tipRed_pointReward = state;
		}

		/// <summary>
		/// Uses the full arena info when it is loaded. If not, it falls back to the ARENA
		/// play-method summary and its IsCanGetDayPointReward flag. When neither is available the
		/// state stays Unkown and is returned as Unkown, so a later call tries again.
		/// </summary>
		public TipRedState GetTipRedRankRewardState ()
		{
			if (m_tipRed_rankReward == TipRedState.Unkown)
			{
                if (m_arenaInfo != null)
                {
                    m_tipRed_rankReward = m_arenaInfo.IsCanGetRankReward ? TipRedState.Show : TipRedState.Hide;
                }
                else
                {
                    PlayMethodArenaSimpleInfo simpInfo = PlayMethodManager.Instance.GetPlayMethod((int)DictModuleEnum.ARENA) as PlayMethodArenaSimpleInfo;
                    if (simpInfo != null)
                    {
                        m_tipRed_rankReward = simpInfo.IsCanGetDayPointReward ? TipRedState.Show : TipRedState.Hide;
                    }
                }
			}
			return m_tipRed_rankReward;
		}

		/// <summary>
		/// Setting Unkown here forces the next Get to recompute the state through the fallback
		/// chain.
		/// </summary>
		public void SetTipRedRankRewardState(TipRedState state)
		{
			m_tipRed_rankReward = state;
		}

		#endregion
	}
}

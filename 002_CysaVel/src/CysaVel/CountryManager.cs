/*
 * Client-side manager for the player's country: it keeps one CountryInfo, sends country requests
 * to the server and folds each reply back into that cached state before handing a result to the
 * caller. Each public request method wraps the caller's LogicDelegate and optional customData in a
 * NetCustom and passes it to a private Send method. The matching reply handler reads that
 * NetCustom back, updates CountryInfo where the reply carries state, and then either invokes the
 * delegate with SUCCESS_CODE or hands the failure to LogicCommon.HandleNetError. Most requests go
 * over HTTP through NetManager; the war-rank request goes over the main socket. Two red-dot flags,
 * one for signing up and one for voting, are derived from the participant state and pushed
 * together to TipRedManager.
 */
using System.Collections.Generic;
using CysaVel.PB;
using LitJson;

namespace CysaVel
{
    /// <summary>
    /// Lazily created singleton. All country data lives in the single m_countryInfo object, which
    /// is created once and then mutated in place by reply handlers, so any holder of CurCountryInfo
    /// sees later updates.
    /// </summary>
    public class CountryManager
    {
        /// <summary>
        /// Backing field for Instance; null until first access and again after Release.
        /// </summary>
        private static CountryManager m_instance;
        /// <summary>
        /// The first access creates the manager and runs Init, so m_countryInfo exists before any
        /// other member can touch it. After Release, the next access builds a fresh manager with an
        /// empty CountryInfo and both red-dot flags reset to Unkown.
        /// </summary>
        public static CountryManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new CountryManager();
                    m_instance.Init();
                }
                return m_instance;
            }
        }
        /// <summary>
        /// Drops the singleton so the next Instance access starts from scratch. Calling it when no
        /// instance exists is harmless: Destory is skipped and the field is simply set to null
        /// again.
        /// </summary>
        public static void Release()
        {
            if (m_instance != null)
            {
                m_instance.Destory();
            }
            m_instance = null;
        }

        /// <summary>
        /// Shared cache of the player's country state. Reply handlers update it through UpdateData,
        /// UpdateHuangBang, UpdateGuanBang and the skill updaters, and it is handed by reference to
        /// callbacks as CurCountryInfo.
        /// </summary>
        private CountryInfo m_countryInfo;
        /// <summary>
        /// Red-dot state for the sign-up entry. It starts as Unkown so that
        /// GetTipRedCountrySignState computes it on first read; after that only
        /// UpdateTipRedCountrySignState changes it.
        /// </summary>
        private TipRedState m_tipRed_countrySign = TipRedState.Unkown;
        /// <summary>
        /// Red-dot state for the voting entry. It follows the same lazy Unkown-then-computed
        /// pattern as the sign-up flag and is changed only by UpdateTipRedCountryVoteState.
        /// </summary>
        private TipRedState m_tipRed_countryVote = TipRedState.Unkown;

        /// <summary>
        /// Called only from Instance, right after construction, so m_countryInfo is never null for
        /// code reached through the singleton.
        /// </summary>
        private void Init()
        {
            m_countryInfo = new CountryInfo();
        }

        /// <summary>
        /// Forwards the HuangEnHaoDang skill data to MyCountrySkill on the cached CountryInfo.
        /// UpdateCountryHuangEnSkillInfo calls this, so the full-state reply and the open-skill
        /// reply both land in the same place.
        /// </summary>
        public void InitHuangEn(CysaVel.PB.HuangEnHaoDangInfo info)
        {
            m_countryInfo.MyCountrySkill.UpdateHuangEn(info);
        }

        /// <summary>
        /// Forwards the BeiZhanTunLiang skill data to MyCountrySkill. It is reached both from the
        /// full country-state reply and from the open-TunLiang reply through
        /// UpdateCountryTunLiangSkillInfo.
        /// </summary>
        public void InitTunLiang(CysaVel.PB.BeiZhanTunLiangInfo info)
        {
            m_countryInfo.MyCountrySkill.UpdateTunLiang(info);
        }

        private void Destory()
        {

        }

        /// <summary>
        /// 当前国家信息
        /// </summary>
        public CountryInfo CurCountryInfo
        {
            get
            {
                return m_countryInfo;
            }
        }

        /// <summary>
        /// Builds a new list with one Reward per row of the random-country reward table, using each
        /// row's classId, objId and valNum. The list order follows the dictionary's value
        /// enumeration, and an empty table gives an empty list. Nothing is cached, so each call
        /// allocates a fresh list.
        /// </summary>
        public List<Reward> GetChooseCountryBySystemRewards()
        {
            List<Reward> rewardList = new List<Reward>();
            Dictionary<int, DictRandomCountryReward.Model> dictModel = DictDataManager.Instance.dictRandomCountryReward.Dict;
            foreach (DictRandomCountryReward.Model item in dictModel.Values)
            {
                Reward reward = new Reward(item.classId, item.objId, item.valNum);
                rewardList.Add(reward);
            }

            return rewardList;
        }

        /// <summary>
        /// Reads the JoinKingElectionCost entry from common config as an int. The result does not
        /// depend on the current country state.
        /// </summary>
        public int GetSignCostRuby()
        {
            return ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.JoinKingElectionCost);
        }

        /// <summary>
        /// Returns the CountryVoteCostRuby config value only when the current state is a
        /// CountryState_Participant whose IsVoted is true. Otherwise it returns 0, and that
        /// includes a state that is not a participant at all.
        /// </summary>
        public int GetVoteCostRuby()
        {
            CountryState_Participant countryState = m_countryInfo.CurCountryState as CountryState_Participant;
            if(countryState != null && countryState.IsVoted)
            {
                return ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.CountryVoteCostRuby);
            }
            return 0;
        }

        /// <summary>
        /// The cost comes from the VIP-right table for the current player's VIP level. For example,
        /// a player at VIP 3 gets the CountryTask5StarCost value configured for level 3.
        /// </summary>
        public int GetCoutryTaskFiveStarCost()
        {
            int vipLev = UserManager.Instance.CurPlayer.VipLevel;
            int cost = VipManager.Instance.GetVipRight_IntValue(DictVipRightEnum.CountryTask5StarCost, vipLev);
            return cost;
        }

        /// <summary>
        /// Looks up CountryTaskDirectCost for the current player's VIP level, so the price changes
        /// as soon as the player's VipLevel changes.
        /// </summary>
        public int GetFinishCountryTaskByMoney()
        {
            int vipLev = UserManager.Instance.CurPlayer.VipLevel;
            int cost = VipManager.Instance.GetVipRight_IntValue(DictVipRightEnum.CountryTaskDirectCost, vipLev);
            return cost;
        }


        /// <summary>
        /// 获取最近一场战斗结果
        /// </summary>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void GetCountryWarResultRank(LogicDelegate callBack, object customData = null)
        {
            // Every public request below follows this pattern: the delegate and customData ride
            // along in a NetCustom, and the reply handler gets them back to call the delegate.
            // Here the reply comes over the socket, not over HTTP.
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendGetCountryWarResultRank(custom);
        }

        /// <summary>
        /// 选择国家
        /// </summary>
        /// <param name="countryType"></param>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void ChooseCountry(DictCountryEnum countryType, LogicDelegate callBack, object customData = null)
        {
            // The enum is cast to an int inside SendHttpChooseCountry. On success the callback
            // receives the updated CurCountryInfo.
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpChooseCountry(countryType, custom);
        }

        /// <summary>
        /// 请求系统选择国家
        /// </summary>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void ChooseCountryBySystem(LogicDelegate callBack, object customData = null)
        {
            // No country is sent; the server makes the choice. The reply is handled in the same
            // way as a manual choice.
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpChooseCountryBySystem(custom);
        }

        /// <summary>
        /// 请求国家信息
        /// </summary>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void GetCountryInfo(LogicDelegate callBack, object customData = null)
        {
            // On success the cached CountryInfo, the HuangEn and TunLiang skill data and the
            // player's country summary are all refreshed from one reply before the callback runs.
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpGetCountryInfo(custom);
        }
        /// <summary>
        /// 请求候选人员列表
        /// </summary>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void GetKingCadidateInfo(LogicDelegate callBack, object customData = null)
        {
            // The callback receives a freshly built candidate list. The player's own entry and the
            // candidate count and cost are stored on CurCountryInfo, not passed to the callback.
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpGetKingCadidateInfo(custom);
        }

        /// <summary>
        /// 投票给候选人（投票）
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void VoteKing(long userId, LogicDelegate callBack, object customData = null)
        {
            // userId is sent to the server as the playerId of the candidate being voted for.
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpVoteKing(userId, custom);
        }

        /// <summary>
        /// 候选人申请（报名）
        /// </summary>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void CandidateApply(LogicDelegate callBack, object customData = null)
        {
            // On success the sign-up state is cached locally and the sign-up red dot is
            // recomputed.
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpCandidateApply(custom);
        }

        /// <summary>
        /// 获取可任命列表
        /// </summary>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void GetCanAppointOfficials(LogicDelegate callBack, object customData = null)
        {
            // The callback receives the server's user list converted to PreviewPlayerSimple
            // objects.
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpGetCanAppointOfficials(custom);
        }

        /// <summary>
        /// 任命、罢免官员
        /// </summary>
        /// <param name="userId">任命（非0），罢免（0）.</param>
        /// <param name="officialTitle"></param>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void AppointOrDismissOfficials(long userId, DictCountryTitleEnum officialTitle, LogicDelegate callBack, object customData = null)
        {
            // officialTitle is sent as its int value. The callback receives null; the change shows
            // up through the refreshed CurCountryInfo.
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpAppointOrDismissOfficials(userId, officialTitle, custom);
        }

        /// <summary>
        /// 编写皇榜
        /// </summary>
        /// <param name="huangBang"></param>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void WriteHuangBang(string huangBang, LogicDelegate callBack, object customData = null)
        {
            // The callback receives the text returned by the server, which is also what gets
            // stored in CountryInfo. It is not necessarily the string that was sent.
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpWriteHuangBang(huangBang, custom);
        }

        /// <summary>
        /// 编写官榜
        /// </summary>
        /// <param name="guanBang"></param>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void WriteGuanBang(string guanBang, LogicDelegate callBack, object customData = null)
        {
            // Works like WriteHuangBang, but stores and returns the text through the GuanBang
            // path.
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpWriteGuanBang(guanBang, custom);
        }

        /// <summary>
        /// 获取国家历史日志
        /// </summary>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void GetCountryHistoryLog(LogicDelegate callBack, object customData = null)
        {
            // The callback receives a list of CountryHistoryLog built from the reply.
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpGetCountryHistoryLog(custom);
        }

        /// <summary>请求荒恩技能
        /// </summary>
        /// <param name="time"></param>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void OpenHuangEn(int time, LogicDelegate callBack, object customData = null)
        {
            // time is sent as the HuangEn buff begin time. The callback receives null after the
            // skill info is refreshed.
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpOpenHuangEn(time, custom);
        }

        /// <summary>
        /// 请求屯粮技能
        /// </summary>
        /// <param name="time"></param>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void OpenTunLiang(int time, LogicDelegate callBack, object customData = null)
        {
            // time is sent as the TunLiang buff begin time. On success the TunLiang skill info is
            // refreshed and the callback receives null.
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpTunLiang(time, custom);
        }

        /// <summary>
        /// 搜索玩家是否参加过某王位的竞选
        /// </summary>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void SearchCountryCandidatePlayer(string nickName, LogicDelegate callBack, object customData = null)
        {
            // nickName is sent as the player name to search for. The callback receives either one
            // candidate or null, and both cases report SUCCESS_CODE.
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpSearchCountryCandidatePlayer(nickName, custom);
        }

        /// <summary>
        /// 获取国家迁移消耗
        /// </summary>
        /// <param name="countryType"></param>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void GetMigrateCost(DictCountryEnum countryType, LogicDelegate callBack, object customData = null)
        {
            // The callback receives two lists: the cost and the destiny award for moving to
            // countryType.
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpGetMigrateCost(countryType, custom);
        }

        /// <summary>
        /// 国家迁移
        /// </summary>
        /// <param name="countryType"></param>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void MigrateCountry(int countryType, LogicDelegate callBack, object customData = null)
        {
            // This request takes a raw int for the target country, while GetMigrateCost takes a
            // DictCountryEnum. Callers have to pass the int value themselves.
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpMigrateCountry(countryType, custom);
        }

        #region 发送请求相关

        /// <summary>
        /// 获取最近一场战斗结果
        /// </summary>
        /// <param name="custom"></param>
        private void SendGetCountryWarResultRank(NetCustom custom)
        {
            // This path uses the socket instead of HTTP. The NetCustom is parked in
            // SocketNetCustomDic under the response opcode, so the reply handler can retrieve it
            // by the same key.
            CSGetCountryWarResultRank req = new CSGetCountryWarResultRank();
            SocketNetCustomDic.Instance.AddData(OpDefine.SCGetCountryWarResultRank, custom);
            // The reply is expected under SCGetCountryWarResultRank and is routed to
            // OnSendGetWarRankReuslt. The two trailing flags are passed through to the socket
            // controller unchanged.
            MainSocketController.Instance.Send(OpDefine.CSGetCountryWarResultRank, req, OpDefine.SCGetCountryWarResultRank, OnSendGetWarRankReuslt, true, false);
        }
        /// <summary>
        /// Socket reply handler. It always removes the parked NetCustom first, so the entry does
        /// not stay behind whether or not the request succeeded.
        /// </summary>
        private uint OnSendGetWarRankReuslt(object ipacket, bool success)
        {
            NetCustom custom = SocketNetCustomDic.Instance.GetDataAndRemove(OpDefine.SCGetCountryWarResultRank);
            // Only success calls back. On failure the stored context has already been removed, the
            // delegate is not invoked, and the method just returns 0.
            if (success)
            {
                var result = (SCGetCountryWarResultRank)ipacket;
                List<CountryWarReusltRankInfo> infos = new List<CountryWarReusltRankInfo>();
               
                // Each protobuf rank row is copied field by field into a CountryWarReusltRankInfo,
                // in the server's order. An empty rank list gives the callback an empty list.
                foreach (var pbitem in result.countryWarRankdata)
                {
                    CountryWarReusltRankInfo info = new CountryWarReusltRankInfo();
                    info.country = pbitem.country;
                    info.killCount = pbitem.killCount;
                    info.playername = pbitem.playername;
                    info.rank = pbitem.rank;
                    info.viplev = pbitem.viplev;
                    infos.Add(info);
                }
               
                if (custom.customDelegate != null)
                {
                    (custom.customDelegate as LogicDelegate)(LogicCommon.SUCCESS_CODE, infos, custom.customObj);
                }
            }
            return 0;
        }



        /// <summary>
        /// 发送选择国家
        /// </summary>
        /// <param name="countryType"></param>
        /// <param name="netCustom"></param>
        private void SendHttpChooseCountry(DictCountryEnum countryType, NetCustom netCustom)
        {
            CSChooseCountry req = new CSChooseCountry();
            // The server receives the enum's integer value, so the enum values must match the
            // server's country ids.
            req.country = (int)countryType;

            NetManager.Instance.SendHttp(OpDefine.CSChooseCountry, req, OnSendHttpChooseCountry, netCustom);
        }
        /// <summary>
        /// 选择国家返回
        /// </summary>
        /// <param name="receiveData"></param>
        /// <param name="bSuccess"></param>

        private void OnSendHttpChooseCountry(ReceivedPacket receiveData, bool bSuccess)
        {
            // The NetCustom given to SendHttp comes back on the packet as userCustomData. This
            // cast is how the handler recovers the caller's delegate.
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                var result = (SCChooseCountry)receiveData.GetPacketBody(OpDefine.SCChooseCountry);
                // The old country has to be read before UpdateCountryInfo overwrites CountryType.
                // Otherwise the player summary below would receive the new country as both the old
                // and the new value.
                DictCountryEnum oldCountry = CurCountryInfo.CountryType;
                UpdateCountryInfo(result.myCountryState);
                // Hands the player object the old country, the new country and the current title
                // as ints so its own copy of the country data stays in step.
                UserManager.Instance.CurPlayer.MyCountryInfo.UpdateData((int)oldCountry, (int)CurCountryInfo.CountryType, (int)CurCountryInfo.MyCountryTitle);
                // After the move, asks for the world boss status of the newly joined country.
                WorldBossManager.Instance.SendGetWorldBossIsSkilled((int)CurCountryInfo.CountryType);
                if (custom.customDelegate != null)
                {
                    (custom.customDelegate as LogicDelegate)(LogicCommon.SUCCESS_CODE, CurCountryInfo, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 发送系统选择国家
        /// </summary>
        /// <param name="netCustom"></param>
        private void SendHttpChooseCountryBySystem(NetCustom netCustom)
        {
            // The request carries no fields; the reply carries the server-chosen country state.
            CSChooseCountryBySystem req = new CSChooseCountryBySystem();

            NetManager.Instance.SendHttp(OpDefine.CSChooseCountryBySystem, req, OnSendHttpChooseCountryBySystem, netCustom);
        }

        /// <summary>
        /// 系统选择国家返回
        /// </summary>
        /// <param name="receiveData"></param>
        /// <param name="bSuccess"></param>
        private void OnSendHttpChooseCountryBySystem(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                var result = (SCChooseCountryBySystem)receiveData.GetPacketBody(OpDefine.SCChooseCountryBySystem);
                // The same ordering rule as the manual choice applies: capture the old country,
                // then update, then notify the player object and the world boss manager.
                DictCountryEnum oldCountry = CurCountryInfo.CountryType;
                UpdateCountryInfo(result.myCountryState);
                UserManager.Instance.CurPlayer.MyCountryInfo.UpdateData((int)oldCountry, (int)CurCountryInfo.CountryType, (int)CurCountryInfo.MyCountryTitle);
                WorldBossManager.Instance.SendGetWorldBossIsSkilled((int)CurCountryInfo.CountryType);
                if (custom.customDelegate != null)
                {
                    (custom.customDelegate as LogicDelegate)(LogicCommon.SUCCESS_CODE, CurCountryInfo, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 发送请求：国家信息
        /// </summary>
        /// <param name="netCustom"></param>
        private void SendHttpGetCountryInfo(NetCustom netCustom)
        {
            // The request has no payload; the server answers with the player's full country state.
            CSMyCountryState req = new CSMyCountryState();

            NetManager.Instance.SendHttp(OpDefine.CSMyCountryState, req, OnSendHttpGetCountryInfo, netCustom);
        }
        /// <summary>
        /// 收到请求回复：国家信息
        /// </summary>
        /// <param name="receiveData"></param>
        /// <param name="bSuccess"></param>
        private void OnSendHttpGetCountryInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                var result = (SCMyCountryState)receiveData.GetPacketBody(OpDefine.SCMyCountryState);
                // The state itself is applied first, then the two skill blocks nested in the same
                // reply. The player summary is then updated through the two-argument overload,
                // which gets no old country.
                UpdateCountryInfo(result.myCountryState);
                UpdateCountryHuangEnSkillInfo(result.myCountryState.huangEnHaoDangInfo);
                UpdateCountryTunLiangSkillInfo(result.myCountryState.beiZhanTunLiangInfo);
                UserManager.Instance.CurPlayer.MyCountryInfo.UpdateData(CurCountryInfo.CountryType, CurCountryInfo.MyCountryTitle);
                if (custom.customDelegate != null)
                {
                    (custom.customDelegate as LogicDelegate)(LogicCommon.SUCCESS_CODE, CurCountryInfo, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 发送请求：候选人列表
        /// </summary>
        /// <param name="custom"></param>
        private void SendHttpGetKingCadidateInfo(NetCustom custom)
        {
            CSGetKingCadidateInfo req = new CSGetKingCadidateInfo();

            NetManager.Instance.SendHttp(OpDefine.CSGetKingCadidateInfo, req, OnSendHttpGetKingCadidateInfo, custom);
        }
        /// <summary>
        /// 收到请求回复：候选人列表
        /// </summary>
        /// <param name="receiveData"></param>
        /// <param name="bSuccess"></param>
        private void OnSendHttpGetKingCadidateInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                // recv.cadidate is turned into the list for the callback. recv.personal, the
                // player's own candidate entry, may be absent.
                var recv = (SCGetKingCadidateInfo)receiveData.GetPacketBody(OpDefine.SCGetKingCadidateInfo);

                List<CountryKingCadidate> kingCadidate = GenerateKingCadidates(recv.cadidate);

                // The player's own entry is cached only when the reply includes it. Otherwise the
                // previous cached entry on CurCountryInfo is left as it was.
                if (recv.personal != null)
                {
                    CountryKingCadidate cadidate = GenerateKingCadidate(recv.personal);
                    if (cadidate != null)
                    {
                        CurCountryInfo.UpdateMyCadidateInfo(cadidate);
                    }
                }
                // The candidate count and the next sign-up cost are stored on CurCountryInfo on
                // every successful reply.
                CurCountryInfo.CadidateAmount = recv.cadidateAmount;
                CurCountryInfo.CadidateCost = recv.cadidateCostNext;

                if (custom.customDelegate != null)
                {
                    (custom.customDelegate as LogicDelegate)(LogicCommon.SUCCESS_CODE, kingCadidate, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 发送请求：候选人申请
        /// </summary>
        /// <param name="custom"></param>
        private void SendHttpCandidateApply(NetCustom custom)
        {
            CSCandidateApply req = new CSCandidateApply();

            NetManager.Instance.SendHttp(OpDefine.CSCandidateApply, req, OnSendHttpCandidateApply, custom);
        }
        /// <summary>
        /// 收到请求回复：候选人申请
        /// </summary>
        /// <param name="receiveData"></param>
        /// <param name="bSuccess"></param>
        private void OnSendHttpCandidateApply(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                var result = (SCCandidateApply)receiveData.GetPacketBody(OpDefine.SCCandidateApply);

                // The refreshed candidate list from the apply reply is what the callback receives.
                List<CountryKingCadidate> kingCadidate = GenerateKingCadidates(result.cadidate);

                // 本地缓存一下已经报名的状态
                CurCountryInfo.UpdateSignedState(true);

                // Recomputed after the signed flag is set, so the sign-up red dot reflects the new
                // state before the callback runs. This also pushes the combined country dot to
                // TipRedManager.
                UpdateTipRedCountrySignState();
                if (custom.customDelegate != null)
                {
                    (custom.customDelegate as LogicDelegate)(LogicCommon.SUCCESS_CODE, kingCadidate, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 发送请求：投票
        /// </summary>
        /// <param name="userId">候选人Id</param>
        /// <param name="custom"></param>
        private void SendHttpVoteKing(long userId, NetCustom custom)
        {
            CSVoteKing req = new CSVoteKing();
            // The candidate's id goes into playerId; this method does not check it against the
            // cached candidate list.
            req.playerId = userId;

            NetManager.Instance.SendHttp(OpDefine.CSVoteKing, req, OnSendHttpVoteKing, custom);
        }
        /// <summary>
        /// 收到请求回复：投票
        /// </summary>
        /// <param name="receiveData"></param>
        /// <param name="bSuccess"></param>
        private void OnSendHttpVoteKing(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                var result = (SCVoteKing)receiveData.GetPacketBody(OpDefine.SCVoteKing);

                // The candidate list and the optional personal entry are handled the same way as
                // in the candidate-list reply.
                List<CountryKingCadidate> kingCadidate = GenerateKingCadidates(result.cadidate);

                if (result.personal != null)
                {
                    CountryKingCadidate cadidate = GenerateKingCadidate(result.personal);
                    if (cadidate != null)
                    {
                        CurCountryInfo.UpdateMyCadidateInfo(cadidate);
                    }
                }
                // The voted flag is cached before the vote red dot is recomputed, so the dot is
                // calculated after the flag changes.
                CurCountryInfo.UpdateVotedState(true);

                UpdateTipRedCountryVoteState();

                // Count and next cost are refreshed after a vote as well, matching the
                // candidate-list reply.
                CurCountryInfo.CadidateAmount = result.cadidateAmount;
                CurCountryInfo.CadidateCost = result.cadidateCostNext;

                if (custom.customDelegate != null)
                {
                    (custom.customDelegate as LogicDelegate)(LogicCommon.SUCCESS_CODE, kingCadidate, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 发送请求：可任命列表
        /// </summary>
        /// <param name="netCustom"></param>
        private void SendHttpGetCanAppointOfficials(NetCustom netCustom)
        {
            CSGetCanAppointOfficials req = new CSGetCanAppointOfficials();

            NetManager.Instance.SendHttp(OpDefine.CSGetCanAppointOfficials, req, OnSendHttpGetCanAppointOfficials, netCustom);
        }
        /// <summary>
        /// 收到请求回复：可任命列表
        /// </summary>
        /// <param name="receiveData"></param>
        /// <param name="bSuccess"></param>
        private void OnSendHttpGetCanAppointOfficials(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                var result = (SCGetCanAppointOfficials)receiveData.GetPacketBody(OpDefine.SCGetCanAppointOfficials);

                // Converts every PlayerSimpleInfo in the reply to a PreviewPlayerSimple. An empty
                // reply list gives an empty result.
                List<PreviewPlayerSimple> userList = GenerateUserList(result.userList);
                if (custom.customDelegate != null)
                {
                    (custom.customDelegate as LogicDelegate)(LogicCommon.SUCCESS_CODE, userList, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 发送请求：任命/罢免官员
        /// </summary>
        /// <param name="userId">非0表示任命，0表示罢免官员.</param>
        /// <param name="officialTitle"></param>
        /// <param name="custom"></param>
        private void SendHttpAppointOrDismissOfficials(long userId, DictCountryTitleEnum officialTitle, NetCustom custom)
        {
            CSAppointOrDismissOfficials req = new CSAppointOrDismissOfficials();
            // A playerId of 0 selects dismissal; the title says which office is affected.
            req.playerId = userId;
            req.officialTitle = (int)officialTitle;

            NetManager.Instance.SendHttp(OpDefine.CSAppointOrDismissOfficials, req, OnSendHttpAppointOrDismissOfficials, custom);
        }
        /// <summary>
        /// 收到请求回复：任命/罢免官员
        /// </summary>
        /// <param name="receiveData"></param>
        /// <param name="bSuccess"></param>
        private void OnSendHttpAppointOrDismissOfficials(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                var result = (SCAppointOrDismissOfficials)receiveData.GetPacketBody(OpDefine.SCAppointOrDismissOfficials);

                // The reply carries a full country state, so officials and titles on
                // CurCountryInfo are refreshed from it before the callback gets null.
                UpdateCountryInfo(result.myCountryState);
                if (custom.customDelegate != null)
                {
                    (custom.customDelegate as LogicDelegate)(LogicCommon.SUCCESS_CODE, null, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 发送请求：编写皇榜
        /// </summary>
        /// <param name="huangBang">皇榜内容.</param>
        /// <param name="custom"></param>
        private void SendHttpWriteHuangBang(string huangBang, NetCustom custom)
        {
            CSWriteHuangbang req = new CSWriteHuangbang();
            // The text is sent exactly as given; no length or content checks are made here.
            req.huangbang = huangBang;

            NetManager.Instance.SendHttp(OpDefine.CSWriteHuangbang, req, OnSendHttpWriteHuangBang, custom);
        }
        /// <summary>
        /// 收到请求回复：编写皇榜
        /// </summary>
        /// <param name="receiveData"></param>
        /// <param name="bSuccess"></param>
        private void OnSendHttpWriteHuangBang(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                var result = (SCWriteHuangbang)receiveData.GetPacketBody(OpDefine.SCWriteHuangbang);

                // Stores the returned text on CountryInfo and passes the same string on to the
                // callback.
                string huangBang = UpdateHuangBang(result.huangbang);

                if (custom.customDelegate != null)
                {
                    (custom.customDelegate as LogicDelegate)(LogicCommon.SUCCESS_CODE, huangBang, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 发送请求：编写官榜
        /// </summary>
        /// <param name="guanBang">官榜内容.</param>
        /// <param name="custom"></param>
        private void SendHttpWriteGuanBang(string guanBang, NetCustom custom)
        {
            CSWriteGuanbang req = new CSWriteGuanbang();
            // The text is sent unchanged in the guanbang field.
            req.guanbang = guanBang;

            NetManager.Instance.SendHttp(OpDefine.CSWriteGuanbang, req, OnSendHttpWriteGuanBang, custom);
        }
        /// <summary>
        /// 收到请求回复：编写官榜
        /// </summary>
        /// <param name="receiveData"></param>
        /// <param name="bSuccess"></param>
        private void OnSendHttpWriteGuanBang(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                var result = (SCWriteGuanbang)receiveData.GetPacketBody(OpDefine.SCWriteGuanbang);

                // UpdateGuanBang stores the server's text and returns it unchanged for the
                // callback.
                string guanBang = UpdateGuanBang(result.guanbang);

                if (custom.customDelegate != null)
                {
                    (custom.customDelegate as LogicDelegate)(LogicCommon.SUCCESS_CODE, guanBang, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 发送请求：获取国家历史
        /// </summary>
        /// <param name="custom"></param>
        private void SendHttpGetCountryHistoryLog(NetCustom custom)
        {
            // The request has no parameters; the server returns the whole history list.
            CSGetCountryHistory req = new CSGetCountryHistory();

            NetManager.Instance.SendHttp(OpDefine.CSGetCountryHistory, req, OnSendHttpGetCountryHistoryLog, custom);
        }
        /// <summary>
        /// 收到请求回复：获取国家历史
        /// </summary>
        /// <param name="receiveData"></param>
        /// <param name="bSuccess"></param>
        private void OnSendHttpGetCountryHistoryLog(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                var recv = (SCGetCountryHistory)receiveData.GetPacketBody(OpDefine.SCGetCountryHistory);

                // Each LogCountryHistory becomes a CountryHistoryLog, keeping the server's order.
                List<CountryHistoryLog> infos = GenerateCountryHistoryLogs(recv.history);

                if (custom.customDelegate != null)
                {
                    (custom.customDelegate as LogicDelegate)(LogicCommon.SUCCESS_CODE, infos, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        //荒恩
        public void SendHttpOpenHuangEn(int time, NetCustom custom)
        {
            // Unlike most Send methods in this class, this one is public, so callers can pass
            // their own NetCustom directly without going through OpenHuangEn.
            CSHuangEnHaoDang req = new CSHuangEnHaoDang();
            req.huangenBuffBeginTime = time;
            NetManager.Instance.SendHttp(OpDefine.CSHuangEnHaoDang, req, OnSendHttpOpenHuangEn, custom);
        }
        /// <summary>
        /// 收到请求回复：打开荒恩
        /// </summary>
        /// <param name="receiveData"></param>
        /// <param name="bSuccess"></param>
        private void OnSendHttpOpenHuangEn(ReceivedPacket receiveData, bool bSuccess)
        {
            // The reply holds only HuangEn data; the rest of CountryInfo is not touched.
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                var result = (SCHuangEnHaoDang)receiveData.GetPacketBody(OpDefine.SCHuangEnHaoDang);

                UpdateCountryHuangEnSkillInfo(result.huangEnHaoDangInfo);
                if (custom.customDelegate != null)
                {
                    (custom.customDelegate as LogicDelegate)(LogicCommon.SUCCESS_CODE, null, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 屯粮
        /// </summary>
        /// <param name="time"></param>
        /// <param name="custom"></param>
        public void SendHttpTunLiang(int time, NetCustom custom)
        {
            // Public like SendHttpOpenHuangEn, so it can be called with a ready-made NetCustom.
            CSBeiZhanTunLiang req = new CSBeiZhanTunLiang();
            req.tunliangBuffBeginTime = time;
            NetManager.Instance.SendHttp(OpDefine.CSBeiZhanTunLiang, req, OnSendHttpOpenTunLiang, custom);
        }
        /// <summary>
        /// 收到请求回复：打开屯粮
        /// </summary>
        /// <param name="receiveData"></param>
        /// <param name="bSuccess"></param>
        private void OnSendHttpOpenTunLiang(ReceivedPacket receiveData, bool bSuccess)
        {
            // Only the TunLiang skill block is refreshed from this reply.
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                var result = (SCBeiZhanTunLiang)receiveData.GetPacketBody(OpDefine.SCBeiZhanTunLiang);

                UpdateCountryTunLiangSkillInfo(result.beiZhanTunLiangInfo);
                if (custom.customDelegate != null)
                {
                    (custom.customDelegate as LogicDelegate)(LogicCommon.SUCCESS_CODE, null, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 发送请求：搜索玩家是否参加过某王位的竞选
        /// </summary>
        /// <param name="nickName"></param>
        /// <param name="custom"></param>
        private void SendHttpSearchCountryCandidatePlayer(string nickName, NetCustom custom)
        {
            CSSearchCountryCadidatePlayer req = new CSSearchCountryCadidatePlayer();
            // The search is by player name, not by id.
            req.playerName = nickName;

            NetManager.Instance.SendHttp(OpDefine.CSSearchCountryCadidatePlayer, req, OnSendHttpSearchCountryCandidatePlayer, custom);
        }

        /// <summary>
        /// 搜索玩家是否参加过某王位的竞选
        /// </summary>
        /// <param name="receiveData"></param>
        /// <param name="bSuccess"></param>
        private void OnSendHttpSearchCountryCandidatePlayer(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                var recv = (SCSearchCountryCadidatePlayer)receiveData.GetPacketBody(OpDefine.SCSearchCountryCadidatePlayer);

                // A reply without a candidate still counts as success; the callback receives null
                // instead of a candidate, so callers must check for null.
                if (recv.cadidate != null)
                {
                    CountryKingCadidate kingCandidate = GenerateKingCadidate(recv.cadidate);
                    if (custom.customDelegate != null)
                    {
                        (custom.customDelegate as LogicDelegate)(LogicCommon.SUCCESS_CODE, kingCandidate, custom.customObj);
                    }
                }
                else
                {
                    if (custom.customDelegate != null)
                    {
                        (custom.customDelegate as LogicDelegate)(LogicCommon.SUCCESS_CODE, null, custom.customObj);
                    }
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 获取迁国消息
        /// </summary>
        /// <param name="countryType"></param>
        /// <param name="custom"></param>
        private void SendHttpGetMigrateCost(DictCountryEnum countryType, NetCustom custom)
        {
            CSGetMigrateCost req = new CSGetMigrateCost();
            // The target country is sent as its int value under toCountry.
            req.toCountry = (int)countryType;

            NetManager.Instance.SendHttp(OpDefine.CSGetMigrateCost, req, OnSendHttpGetMigrateCost, custom);
        }
        /// <summary>
        /// 获取迁国消息
        /// </summary>
        /// <param name="receiveData"></param>
        /// <param name="bSuccess"></param>
        private void OnSendHttpGetMigrateCost(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                var recv = (SCGetMigrateCost)receiveData.GetPacketBody(OpDefine.SCGetMigrateCost);
                // Result shape: index 0 is the cost list and index 1 is the destiny award list.
                // For example, two cost items and one award give [[c1, c2], [a1]].
                List<List<Reward>> rewards = new List<List<Reward>>();

                // The callback runs only when both lists are present. If either is null on a
                // successful reply, the delegate is not invoked.
                if (recv.cost != null && recv.destinyAward != null)
                {
                    List<Reward> cost = new List<Reward>();
                    foreach (SelectedItem item in recv.cost)
                    {
                        Reward reward = new Reward(item);
                        cost.Add(reward);
                    }
                    rewards.Add(cost);

                    List<Reward> award = new List<Reward>();
                    foreach (SelectedItem item in recv.destinyAward)
                    {
                        Reward reward = new Reward(item);
                        award.Add(reward);
                    }
                    rewards.Add(award);

                    if (custom.customDelegate != null)
                    {
                        (custom.customDelegate as LogicDelegate)(LogicCommon.SUCCESS_CODE, rewards, custom.customObj);
                    }
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 迁移国家
        /// </summary>
        /// <param name="chooseType"></param>
        /// <param name="custom"></param>
        private void SendHttpMigrateCountry(int chooseType, NetCustom custom)
        {
            CSMigrateCountry req = new CSMigrateCountry();
            // toCountry receives the int exactly as the caller passed it.
            req.toCountry = chooseType;

            NetManager.Instance.SendHttp(OpDefine.CSMigrateCountry, req, OnSendHttpMigrateCountry, custom);
        }

        /// <summary>
        /// 迁移国家
        /// </summary>
        /// <param name="receiveData"></param>
        /// <param name="bSuccess"></param>
        private void OnSendHttpMigrateCountry(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                // The reply body is read but not applied; this handler leaves CountryInfo
                // unchanged and the callback receives null.
                var recv = (SCMigrateCountry)receiveData.GetPacketBody(OpDefine.SCMigrateCountry);
                if (custom.customDelegate != null)
                {
                    (custom.customDelegate as LogicDelegate)(LogicCommon.SUCCESS_CODE, null, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        #endregion

        #region 同步数据
        /// <summary>
        /// Public entry for applying HuangEn skill data from any reply; it delegates to
        /// InitHuangEn.
        /// </summary>
        public void UpdateCountryHuangEnSkillInfo(CysaVel.PB.HuangEnHaoDangInfo info)
        {
            InitHuangEn(info);
        }

        /// <summary>
        /// Public entry for TunLiang skill data; it delegates to InitTunLiang.
        /// </summary>
        public void UpdateCountryTunLiangSkillInfo(CysaVel.PB.BeiZhanTunLiangInfo info)
        {
            InitTunLiang(info);
        }
        /// <summary>
        /// Applies a full MyCountryState to the shared CountryInfo in place and returns that same
        /// instance.
        /// </summary>
        private CountryInfo UpdateCountryInfo(MyCountryState myCountryState)
        {
            m_countryInfo.UpdateData(myCountryState);
            return m_countryInfo;
        }

        /// <summary>
        /// Returns its input unchanged so the caller can store the text and pass it on in one step.
        /// </summary>
        private string UpdateHuangBang(string huangBang)
        {
            m_countryInfo.UpdateHuangBang(huangBang);
            return huangBang;
        }
        private string UpdateGuanBang(string guanBang)
        {
            m_countryInfo.UpdateGuanBang(guanBang);
            return guanBang;
        }
        #endregion

        #region 工具

        /// <summary>
        /// Wraps every server candidate in a CountryKingCadidate, in index order. An empty list
        /// gives an empty result, while a null list would throw on Count.
        /// </summary>
        private List<CountryKingCadidate> GenerateKingCadidates(List<KingCadidateInfo> kingCaidateInfos)
        {
            List<CountryKingCadidate> kingCadidate = new List<CountryKingCadidate>();
            for (int i = 0; i < kingCaidateInfos.Count; i++)
            {
                CountryKingCadidate cadidate = new CountryKingCadidate();
                cadidate.InitData(kingCaidateInfos[i]);
                kingCadidate.Add(cadidate);
            }
            return kingCadidate;
        }

        /// <summary>
        /// Same conversion pattern as the candidate helper, producing PreviewPlayerSimple objects
        /// in input order.
        /// </summary>
        private List<PreviewPlayerSimple> GenerateUserList(List<PlayerSimpleInfo> playerInfoItems)
        {
            List<PreviewPlayerSimple> PlayerSimpleList = new List<PreviewPlayerSimple>();
            for (int i = 0; i < playerInfoItems.Count; i++)
            {
                PreviewPlayerSimple simple = new PreviewPlayerSimple();
                simple.InitData(playerInfoItems[i]);
                PlayerSimpleList.Add(simple);
            }
            return PlayerSimpleList;
        }

        /// <summary>
        /// Converts every history entry in order; the result has the same count as the input.
        /// </summary>
        private List<CountryHistoryLog> GenerateCountryHistoryLogs(List<LogCountryHistory> logs)
        {
            List<CountryHistoryLog> historyLog = new List<CountryHistoryLog>();
            for (int i = 0; i < logs.Count; i++)
            {
                CountryHistoryLog log = new CountryHistoryLog();
                log.InitData(logs[i]);
                historyLog.Add(log);
            }
            return historyLog;
        }

        /// <summary>
        /// Always returns a new object initialised from the given info; it never returns null.
        /// </summary>
        private CountryKingCadidate GenerateKingCadidate(KingCadidateInfo kingCaidateInfos)
        {
            CountryKingCadidate cadidate = new CountryKingCadidate();
            cadidate.InitData(kingCaidateInfos);

            return cadidate;
        }

        #endregion

        #region 状态提示

        /// <summary>
        /// Lazy read: the first call computes the state, later calls return the cached value until
        /// an Update method runs again.
        /// </summary>
        public TipRedState GetTipRedCountrySignState()
        {
            if (m_tipRed_countrySign == TipRedState.Unkown)
            {
                UpdateTipRedCountrySignState();
            }
            return m_tipRed_countrySign;
        }

        public void UpdateTipRedCountrySignState()
        {
            // Starts from Hide so that any state which is not a participant ends up hidden.
            m_tipRed_countrySign = TipRedState.Hide;

            CountryState_Participant stateParticipant = m_countryInfo.CurCountryState as CountryState_Participant;
            if (stateParticipant != null)
            {
                // Show only while signing up is open and the player has not signed yet. For
                // example, IsCanSign true and IsSigned false gives Show; IsSigned true gives Hide.
                bool isCanSign = stateParticipant.IsCanSign && (stateParticipant.IsSigned == false);
                m_tipRed_countrySign = isCanSign ? TipRedState.Show : TipRedState.Hide;
            }
            else
            {
                m_tipRed_countrySign = TipRedState.Hide;
            }

            // TipRedManager has a single country dot. It gets Show if the sign flag is Show,
            // otherwise the vote flag, which may still be Unkown if the vote flag has never been
            // computed.
            TipRedManager.Instance.SetCountryState(m_tipRed_countrySign == TipRedState.Show ? m_tipRed_countrySign : m_tipRed_countryVote);
        }
        /// <summary>
        /// Same lazy pattern as the sign-up flag: Unkown triggers a computation, and otherwise the
        /// cached value is returned.
        /// </summary>
        public TipRedState GetTipRedCountryVoteState()
        {
            if (m_tipRed_countryVote == TipRedState.Unkown)
            {
                UpdateTipRedCountryVoteState();
            }
            return m_tipRed_countryVote;
        }
        public void UpdateTipRedCountryVoteState()
        {
            // Defaults to Hide so that states other than participant never show the vote dot.
            m_tipRed_countryVote = TipRedState.Hide;

            CountryState_Participant stateParticipant = m_countryInfo.CurCountryState as CountryState_Participant;
            if (stateParticipant != null)
            {
                // Show only when voting is open and the player has not voted yet; any other
                // combination gives Hide.
                m_tipRed_countryVote = stateParticipant.IsCanVote && (stateParticipant.IsVoted == false) ? TipRedState.Show : TipRedState.Hide;
            }
            else
            {
                m_tipRed_countryVote = TipRedState.Hide;
            }

            // Mirrors the sign-up update: the shared dot shows when either flag is Show. Whichever
            // update runs last decides what TipRedManager receives.
            TipRedManager.Instance.SetCountryState(m_tipRed_countryVote == TipRedState.Show ? m_tipRed_countryVote : m_tipRed_countrySign);
        }

        #endregion
    }
}

/*
 * Lazily created singleton that fetches leaderboards over HTTP and caches the latest reply. Each
 * public Get* method wraps the caller's callback and custom data in a NetCustom and passes it to a
 * private SendHttp* method, which fills a request packet and registers a response handler with
 * NetManager. On success the handler builds a PlayerRankInfo or UnionRankInfo list, which also
 * replaces the cached list, stores the reply's myRank, then invokes the callback with the SUCCESS
 * code, the list and the custom data. On failure it calls LogicCommon.HandleNetError. The cached
 * lists and MyRank are shared by every board, so they reflect whichever reply arrived last.
 */
using CysaVel.PB;
using System.Collections.Generic;

namespace CysaVel
{
    public class RankManager
    {
        /// <summary>
        /// Cast to int and sent as countryType in every request except the union luck board, which
        /// takes a raw int instead. ALL is 0.
        /// </summary>
        public enum CountryType
        {
            ALL = 0,
            Jin = 1,
            Qi = 2,
        }

        private static RankManager m_instance;
        /// <summary>
        /// Replaced by a new list on every player-rank reply. The list handed to a callback is the
        /// same object RankInfo returns until the next reply or UpDateRankInfo replaces it.
        /// </summary>
        private List<PlayerRankInfo> m_rankinfos = new List<PlayerRankInfo>();
        /// <summary>
        /// Replaced only by union power replies, through GeneratePlayerUnionRankInfos.
        /// </summary>
        private List<UnionRankInfo> m_uniRankInfos = new List<UnionRankInfo>();
        /// <summary>
        /// Overwritten by every success handler, union and luck boards included, so it reflects the
        /// board most recently received.
        /// </summary>
        private int m_myRank;
        /// <summary>
        /// Written only by the union luck handler, from myBest. Other boards leave it at its
        /// previous value, which is 0 until the first luck reply.
        /// </summary>
        private int m_myValue2;

        /// <summary>
        /// The first access creates the manager and runs Init exactly once. Later accesses return
        /// the same object until Release clears it.
        /// </summary>
        public static RankManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new RankManager();
                    m_instance.Init();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// Destory nulls both cached lists. Clearing m_instance means the next Instance access
        /// builds a fresh manager with empty lists. Callers that kept an earlier list still hold
        /// their own reference to it.
        /// </summary>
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
            m_rankinfos = null;
            m_uniRankInfos = null;
        }

        public int MyRank
        {
            get
            {
                return m_myRank;
            }
        }


        public int MyValue2
        {
            get { return m_myValue2; }
        }

        /// <summary>
        /// Returns the live cached list, not a copy, so changes made through it are seen by later
        /// readers.
        /// </summary>
        public List<PlayerRankInfo> RankInfo
        {
            get
            {
                return m_rankinfos;
            }
        }

        /// <summary>
        /// Live cached union list, replaced whenever a union power reply succeeds.
        /// </summary>
        public List<UnionRankInfo> UnionRankInfo
        {
            get { return m_uniRankInfos; }
        }

        /// <summary>
        /// Swaps in an empty player list. The union list, MyRank and MyValue2 are left unchanged,
        /// and any list already handed to a callback is not cleared.
        /// </summary>
        public void UpDateRankInfo()
        {
            m_rankinfos = new List<PlayerRankInfo>();
        }

        public void UpdateMyRank(int rank)
        {
            m_myRank = rank;
        }

        /// <summary>
        /// 获取战队等级排名
        /// </summary>
        public void GetTeamLevelRankInfo(CountryType type, LogicDelegate callBack,object customData = null)
        {
            // NetCustom carries the callback and custom data through the request. The handler
            // reads it back from receiveData.userCustomData and passes customObj to the callback
            // unchanged. Every Get* method below uses the same wrapping.
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpGetTeamLevelRankInfo(type, netCustom);
        }

        /// <summary>
        /// 获取战队战力排名
        /// </summary>
        public void GetTeamRankInfo(CountryType type, LogicDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpGetTeamRankInfo(type,netCustom);
        }

        /// <summary>
        /// 获取精英副本积分排名
        /// </summary>
        public void GetEliteFubenRankInfo(CountryType type, LogicDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpGetEliteFubenRankInfo(type, netCustom);
        }

        /// <summary>
        /// 获取英雄排名
        /// </summary>
        public void GetHeroRankInfo(CountryType type, LogicDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpGetHeroRankInfo(type, netCustom);
        }

        /// <summary>
        /// 获取异民族排名
        /// </summary>
        public void GetForeignerHeadsRankInfo(CountryType type, LogicDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpGetForeignerHeadsRankInfo(type, netCustom);
        }
        /// <summary>
        /// 获取军团战力排名
        /// </summary>
        public void GetUnionRankInfo(CountryType type, LogicDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpGetUnionRankInfo(type, netCustom);
        }

        /// <summary>
        /// Takes a raw int that goes into the type field of CSGetUnionGambleRank rather than a
        /// CountryType. Its results arrive as PlayerRankInfo entries, not UnionRankInfo, and the
        /// reply also sets MyValue2.
        /// </summary>
        public void GetUnionLuckRankInfo(int type, LogicDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpGetUnionLuckRankInfo(type, netCustom);
        }

        /// <summary>
        /// 获取个人战场章节排名
        /// </summary>
        public void GetCountryBattleKillRankInfo(CountryType type, LogicDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpGetCountryBattleKillRankInfo(type, netCustom);
        }

        /// <summary>
        /// 获取连斩排名
        /// </summary>
        public void GetContinuousKillingRankInfo(CountryType type, LogicDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpGetContinuousKillingRankInfo(type, netCustom);
        }

        /// <summary>
        /// 获取竞技场排名
        /// </summary>
        public void GetArenaRankInfo(CountryType type, LogicDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpGetArenaRankInfo(type, netCustom);
        }

        /// <summary>
        /// 获取闯关排名
        /// </summary>
        public void GetBreakThroughRankInfo(CountryType type, LogicDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpGetBreakThroughRankInfo(type, netCustom);
        }

        /// <summary>
        /// 获取争霸排名
        /// </summary>
        public void GetZhengBaRankInfo(CountryType type, LogicDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpGetZhengBaRankInfo(type, netCustom);
        }

        /// <summary>
        /// Builds one PlayerRankInfo per item in server order, stores the list as m_rankinfos and
        /// returns that same reference. A null item still adds an entry, because InitData returns
        /// early and leaves defaults. For example, [a, null] yields two entries, the second with
        /// rank 0 and a null CurPlayer. A null items list throws at items.Count.
        /// </summary>
        List<PlayerRankInfo> GeneratePlayerRankInfos(List<PlayerRankItem> items)
        {
            m_rankinfos = new List<PlayerRankInfo>();
            for (int i = 0; i < items.Count; i++)
            {
                PlayerRankInfo info = new PlayerRankInfo();
                info.InitData(items[i]);
                m_rankinfos.Add(info);
            }

            return m_rankinfos;
        }


        /// <summary>
        /// Same shape as GeneratePlayerRankInfos, but it writes m_uniRankInfos and leaves
        /// m_rankinfos untouched.
        /// </summary>
        List<UnionRankInfo> GeneratePlayerUnionRankInfos(List<UnionRankItem> items)
        {
            m_uniRankInfos = new List<UnionRankInfo>();
            for (int i = 0; i < items.Count; i++)
            {
                UnionRankInfo info = new UnionRankInfo();
                info.InitData(items[i]);
                m_uniRankInfos.Add(info);
            }

            return m_uniRankInfos;
        }

        //战队战力排名
        void SendHttpGetTeamRankInfo(CountryType type, NetCustom netCustom)
        {
            // Team power board request. Only countryType is filled in.
            CSGetTeamPowerRankInfo send = new CSGetTeamPowerRankInfo();
            send.countryType = (int)type;
            // Registers OnSendHttpGetTeamRankInfo as the handler, and netCustom comes back to it
            // as receiveData.userCustomData.
            NetManager.Instance.SendHttp(OpDefine.CSGetTeamPowerRankInfo, send, OnSendHttpGetTeamRankInfo, netCustom, true, true, NetManager.SEND_TYR_COUNT);
        }

        /// <summary>
        /// The order matters: the list is built and MyRank updated before the callback runs, so a
        /// callback that reads RankInfo or MyRank sees this reply's values.
        /// </summary>
        void OnSendHttpGetTeamRankInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            // Read before the success check because the failure path also needs it for
            // HandleNetError.
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;
            if (bSuccess == true)
            {
                SCGetTeamPowerRankInfo receive = (SCGetTeamPowerRankInfo)receiveData.GetPacketBody(OpDefine.SCGetTeamPowerRankInfo);

                List<PlayerRankInfo> rankInfos = GeneratePlayerRankInfos(receive.rankInfo);
                UpdateMyRank(receive.myRank);
                // Without a callback the cached list and MyRank are still updated, so callers can
                // poll the properties instead.
                if (netCustom.customDelegate != null)
                {
                    ((LogicDelegate)(netCustom.customDelegate)).Invoke((int)DictNetErrorEnum.SUCCESS, rankInfos, netCustom.customObj);

                }
            }
            else
            {
                // The cached list and MyRank keep the values from the previous successful reply.
                LogicCommon.HandleNetError(receiveData, netCustom);
            }
        }

        /// <summary>
        /// Level board request. It follows the team power request and differs only in using the
        /// CSGetLevelRankInfo and SCGetLevelRankInfo packets.
        /// </summary>
        void SendHttpGetTeamLevelRankInfo(CountryType type, NetCustom netCustom)
        {
            CSGetLevelRankInfo send = new CSGetLevelRankInfo();
            send.countryType = (int)type;
            NetManager.Instance.SendHttp(OpDefine.CSGetLevelRankInfo, send, OnSendHttpGetTeamLevelRankInfo, netCustom, true, true, NetManager.SEND_TYR_COUNT);
        }

        /// <summary>
        /// Identical flow to the team power handler: the list is replaced, then MyRank, then the
        /// callback runs.
        /// </summary>
        void OnSendHttpGetTeamLevelRankInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;
            if (bSuccess == true)
            {
                SCGetLevelRankInfo receive = (SCGetLevelRankInfo)receiveData.GetPacketBody(OpDefine.SCGetLevelRankInfo);

                List<PlayerRankInfo> rankInfos = GeneratePlayerRankInfos(receive.rankInfo);
                UpdateMyRank(receive.myRank);
                if (netCustom.customDelegate != null)
                {
                    ((LogicDelegate)(netCustom.customDelegate)).Invoke((int)DictNetErrorEnum.SUCCESS, rankInfos, netCustom.customObj);

                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, netCustom);
            }
        }


        /// <summary>
        /// Elite dungeon score board request. It is sent the same way with the EliteFuben packet
        /// pair.
        /// </summary>
        void SendHttpGetEliteFubenRankInfo(CountryType type, NetCustom netCustom)
        {
            CSGetEliteFubenRankInfo send = new CSGetEliteFubenRankInfo();
            send.countryType = (int)type;
            NetManager.Instance.SendHttp(OpDefine.CSGetEliteFubenRankInfo, send, OnSendHttpGetEliteFubenRankInfo, netCustom, true, true, NetManager.SEND_TYR_COUNT);
        }

        /// <summary>
        /// Same success and failure handling as the other player boards, reading
        /// SCGetEliteFubenRankInfo.
        /// </summary>
        void OnSendHttpGetEliteFubenRankInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;
            if (bSuccess == true)
            {
                SCGetEliteFubenRankInfo receive = (SCGetEliteFubenRankInfo)receiveData.GetPacketBody(OpDefine.SCGetEliteFubenRankInfo);

                List<PlayerRankInfo> rankInfos = GeneratePlayerRankInfos(receive.rankInfo);
                UpdateMyRank(receive.myRank);
                if (netCustom.customDelegate != null)
                {
                    ((LogicDelegate)(netCustom.customDelegate)).Invoke((int)DictNetErrorEnum.SUCCESS, rankInfos, netCustom.customObj);

                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, netCustom);
            }
        }

        /// <summary>
        /// Hero board request, handled by OnSendHttpGetHeroRankInfo.
        /// </summary>
        void SendHttpGetHeroRankInfo(CountryType type, NetCustom netCustom)
        {
            CSGetHeroRankInfo send = new CSGetHeroRankInfo();
            send.countryType = (int)type;
            NetManager.Instance.SendHttp(OpDefine.CSGetHeroRankInfo, send, OnSendHttpGetHeroRankInfo, netCustom, true, true, NetManager.SEND_TYR_COUNT);
        }


        /// <summary>
        /// Replaces the cached player list and MyRank, then calls back with the new list.
        /// </summary>
        void OnSendHttpGetHeroRankInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;
            if (bSuccess == true)
            {
                SCGetHeroRankInfo receive = (SCGetHeroRankInfo)receiveData.GetPacketBody(OpDefine.SCGetHeroRankInfo);

                List<PlayerRankInfo> rankInfos = GeneratePlayerRankInfos(receive.rankInfo);
                UpdateMyRank(receive.myRank);
                if (netCustom.customDelegate != null)
                {
                    ((LogicDelegate)(netCustom.customDelegate)).Invoke((int)DictNetErrorEnum.SUCCESS, rankInfos, netCustom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, netCustom);
            }
        }

        /// <summary>
        /// Foreign-tribe board request, using the ForeignerHeads packet pair.
        /// </summary>
        void SendHttpGetForeignerHeadsRankInfo(CountryType type, NetCustom netCustom)
        {
            CSGetForeignerHeadsRankInfo send = new CSGetForeignerHeadsRankInfo();
            send.countryType = (int)type;
            NetManager.Instance.SendHttp(OpDefine.CSGetForeignerHeadsRankInfo, send, OnSendHttpGetForeignerHeadsRankInfo, netCustom, true, true, NetManager.SEND_TYR_COUNT);
        }


        /// <summary>
        /// Same flow as the other player boards, reading SCGetForeignerHeadsRankInfo.
        /// </summary>
        void OnSendHttpGetForeignerHeadsRankInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;
            if (bSuccess == true)
            {
                SCGetForeignerHeadsRankInfo receive = (SCGetForeignerHeadsRankInfo)receiveData.GetPacketBody(OpDefine.SCGetForeignerHeadsRankInfo);

                List<PlayerRankInfo> rankInfos = GeneratePlayerRankInfos(receive.rankInfo);
                UpdateMyRank(receive.myRank);
                if (netCustom.customDelegate != null)
                {
                    ((LogicDelegate)(netCustom.customDelegate)).Invoke((int)DictNetErrorEnum.SUCCESS, rankInfos, netCustom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, netCustom);
            }
        }


        /// <summary>
        /// The personal battlefield board is requested with the CSGetWarHeadsRankInfo packet,
        /// despite the CountryBattleKill method name.
        /// </summary>
        void SendHttpGetCountryBattleKillRankInfo(CountryType type, NetCustom netCustom)
        {
            CSGetWarHeadsRankInfo send = new CSGetWarHeadsRankInfo();
            send.countryType = (int)type;
            NetManager.Instance.SendHttp(OpDefine.CSGetWarHeadsRankInfo, send, OnSendHttpGetCountryBattleKillRankInfo, netCustom, true, true, NetManager.SEND_TYR_COUNT);
        }


        /// <summary>
        /// Decodes SCGetWarHeadsRankInfo and otherwise matches the other player-board handlers.
        /// </summary>
        void OnSendHttpGetCountryBattleKillRankInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;
            if (bSuccess == true)
            {
                SCGetWarHeadsRankInfo receive = (SCGetWarHeadsRankInfo)receiveData.GetPacketBody(OpDefine.SCGetWarHeadsRankInfo);

                List<PlayerRankInfo> rankInfos = GeneratePlayerRankInfos(receive.rankInfo);
                UpdateMyRank(receive.myRank);
                if (netCustom.customDelegate != null)
                {
                    ((LogicDelegate)(netCustom.customDelegate)).Invoke((int)DictNetErrorEnum.SUCCESS, rankInfos, netCustom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, netCustom);
            }
        }

        /// <summary>
        /// The handler passed here is the overload below that takes a ReceivedPacket and a bool.
        /// The compiler picks it by matching the delegate signature, not this same method.
        /// </summary>
        void SendHttpGetContinuousKillingRankInfo(CountryType type, NetCustom netCustom)
        {
            CSGetContinuousKillingRankInfo send = new CSGetContinuousKillingRankInfo();
            send.countryType = (int)type;
            NetManager.Instance.SendHttp(OpDefine.CSGetContinuousKillingRankInfo, send, SendHttpGetContinuousKillingRankInfo, netCustom, true, true, NetManager.SEND_TYR_COUNT);
        }


        /// <summary>
        /// Response handler for the kill-streak board despite its Send name. It overloads the
        /// request method by parameter types and follows the usual success and failure flow.
        /// </summary>
        void SendHttpGetContinuousKillingRankInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;
            if (bSuccess == true)
            {
                SCGetContinuousKillingRankInfo receive = (SCGetContinuousKillingRankInfo)receiveData.GetPacketBody(OpDefine.SCGetContinuousKillingRankInfo);

                List<PlayerRankInfo> rankInfos = GeneratePlayerRankInfos(receive.rankInfo);
                UpdateMyRank(receive.myRank);
                if (netCustom.customDelegate != null)
                {
                    ((LogicDelegate)(netCustom.customDelegate)).Invoke((int)DictNetErrorEnum.SUCCESS, rankInfos, netCustom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, netCustom);
            }
        }

        /// <summary>
        /// Arena board request, handled by OnSendHttpGetArenaRankInfo.
        /// </summary>
        void SendHttpGetArenaRankInfo(CountryType type, NetCustom netCustom)
        {
            CSGetArenaRankInfo send = new CSGetArenaRankInfo();
            send.countryType = (int)type;
            NetManager.Instance.SendHttp(OpDefine.CSGetArenaRankInfo, send, OnSendHttpGetArenaRankInfo, netCustom, true, true, NetManager.SEND_TYR_COUNT);
        }


        /// <summary>
        /// Same flow as the other player boards, reading SCGetArenaRankInfo.
        /// </summary>
        void OnSendHttpGetArenaRankInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;
            if (bSuccess == true)
            {
                SCGetArenaRankInfo receive = (SCGetArenaRankInfo)receiveData.GetPacketBody(OpDefine.SCGetArenaRankInfo);

                List<PlayerRankInfo> rankInfos = GeneratePlayerRankInfos(receive.rankInfo);
                UpdateMyRank(receive.myRank);
                if (netCustom.customDelegate != null)
                {
                    ((LogicDelegate)(netCustom.customDelegate)).Invoke((int)DictNetErrorEnum.SUCCESS, rankInfos, netCustom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, netCustom);
            }
        }

        /// <summary>
        /// Stage-clear board request, using the BreakThrough packet pair.
        /// </summary>
        void SendHttpGetBreakThroughRankInfo(CountryType type, NetCustom netCustom)
        {
            CSGetBreakThroughRankInfo send = new CSGetBreakThroughRankInfo();
            send.countryType = (int)type;
            NetManager.Instance.SendHttp(OpDefine.CSGetBreakThroughRankInfo, send, OnSendHttpGetBreakThroughRankInfo, netCustom, true, true, NetManager.SEND_TYR_COUNT);
        }


        /// <summary>
        /// Replaces the cached player list and MyRank from SCGetBreakThroughRankInfo before calling
        /// back.
        /// </summary>
        void OnSendHttpGetBreakThroughRankInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;
            if (bSuccess == true)
            {
                SCGetBreakThroughRankInfo receive = (SCGetBreakThroughRankInfo)receiveData.GetPacketBody(OpDefine.SCGetBreakThroughRankInfo);

                List<PlayerRankInfo> rankInfos = GeneratePlayerRankInfos(receive.rankInfo);
                UpdateMyRank(receive.myRank);
                if (netCustom.customDelegate != null)
                {
                    ((LogicDelegate)(netCustom.customDelegate)).Invoke((int)DictNetErrorEnum.SUCCESS, rankInfos, netCustom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, netCustom);
            }
        }

        /// <summary>
        /// Union power board request. Its reply fills the union list instead of the player list.
        /// </summary>
        void SendHttpGetUnionRankInfo(CountryType type, NetCustom custom)
        {
            CSGetUnionRankInfo send = new CSGetUnionRankInfo();
            send.countryType = (int)type;
            NetManager.Instance.SendHttp(OpDefine.CSGetUnionRankInfo, send, OnSendHttpGetUnionRankInfo, custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        /// <summary>
        /// Builds UnionRankInfo entries but still overwrites the shared m_myRank, so MyRank then
        /// holds the union board's rank value.
        /// </summary>
        void OnSendHttpGetUnionRankInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;
            if (bSuccess == true)
            {
                SCGetUnionRankInfo receive = (SCGetUnionRankInfo)receiveData.GetPacketBody(OpDefine.SCGetUnionRankInfo);
                List<UnionRankInfo> rankInfos = GeneratePlayerUnionRankInfos(receive.rankInfo);
                UpdateMyRank(receive.myRank);
                if (netCustom.customDelegate != null)
                {
                    ((LogicDelegate)(netCustom.customDelegate)).Invoke((int)DictNetErrorEnum.SUCCESS, rankInfos, netCustom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, netCustom);
            }
        }


        /// <summary>
        /// Sends the given int as the request's type field. No countryType is involved.
        /// </summary>
        void SendHttpGetUnionLuckRankInfo(int type, NetCustom custom)
        {
            CSGetUnionGambleRank send = new CSGetUnionGambleRank();
            send.type = type;
            NetManager.Instance.SendHttp(OpDefine.CSGetUnionGambleRank, send, OnSendHttpGetUnionLuckRankInfo, custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        /// <summary>
        /// The ranking arrives in rankList rather than rankInfo and is turned into PlayerRankInfo
        /// entries, replacing m_rankinfos.
        /// </summary>
        void OnSendHttpGetUnionLuckRankInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;
            if (bSuccess == true)
            {
                SCGetUnionGambleRank receive = (SCGetUnionGambleRank)receiveData.GetPacketBody(OpDefine.SCGetUnionGambleRank);
                List<PlayerRankInfo> rankInfos = GeneratePlayerRankInfos(receive.rankList);

                UpdateMyRank(receive.myRank);
                // Only this handler writes m_myValue2, taking it from the reply's myBest.
                m_myValue2 = receive.myBest;
                if (netCustom.customDelegate != null)
                {
                    ((LogicDelegate)(netCustom.customDelegate)).Invoke((int)DictNetErrorEnum.SUCCESS, rankInfos, netCustom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, netCustom);
            }
        }

        /// <summary>
        /// The contest board is requested with the Champion packet pair, despite the ZhengBa method
        /// name.
        /// </summary>
        void SendHttpGetZhengBaRankInfo(CountryType type, NetCustom custom)
        {
            CSGetChampionRankInfo send = new CSGetChampionRankInfo();
            send.countryType = (int)type;
            NetManager.Instance.SendHttp(OpDefine.CSGetChampionRankInfo, send, OnSendHttpGetZhengBaRankInfo, custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        /// <summary>
        /// Same flow as the other player boards, reading SCGetChampionRankInfo.
        /// </summary>
        void OnSendHttpGetZhengBaRankInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;
            if (bSuccess == true)
            {
                SCGetChampionRankInfo receive = (SCGetChampionRankInfo)receiveData.GetPacketBody(OpDefine.SCGetChampionRankInfo);
                List<PlayerRankInfo> rankInfos = GeneratePlayerRankInfos(receive.rankInfo);
                UpdateMyRank(receive.myRank);
                if (netCustom.customDelegate != null)
                {
                    ((LogicDelegate)(netCustom.customDelegate)).Invoke((int)DictNetErrorEnum.SUCCESS, rankInfos, netCustom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, netCustom);
            }
        }
    }
}

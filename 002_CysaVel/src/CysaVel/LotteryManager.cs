/*
 * Keeps the lottery state reported by the server and runs five lottery requests over HTTP: a state
 * query, a gold single draw, a gold ten draw, a ruby single draw and a ruby ten draw. Each public
 * Request method wraps the caller's callback and custom object in a NetCustom. The matching
 * private sender builds the request packet and passes it to NetManager.SendHttp with its own reply
 * handler. On success the handler refreshes m_lotteryData from the reply, turns any drawn items
 * into Reward objects and calls the callback with code 0; on failure it passes the packet to
 * LogicCommon.HandleNetError.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel;
using CysaVel.PB;
using LitJson;

namespace CysaVel
{
    public class LotteryManager
    {
        /// <summary>
        /// Created on the first read of Instance and cleared by Release, so the next read after
        /// Release builds a fresh manager with no lottery data.
        /// </summary>
        private static LotteryManager m_instance;
        ///////////////////////////////////////////变量
        LotteryData m_lotteryData;
        /// <summary>
        /// Both ids are copied from goldBuyGoodsId and rubyBuyGoodsId in the query reply, and they
        /// stay 0 until a query succeeds.
        /// </summary>
        int m_findgoodsid;
        int m_recruitgoodsid;

        public LotteryManager()
        { }

        public static LotteryManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new LotteryManager();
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
        { }


        void Destory()
        {
            m_lotteryData = null;
        }

        public LotteryData LotteryAllData
        {
            get { return m_lotteryData; }
        }

        /// <summary>
        /// 寻宝id
        /// </summary>
        public int FindGoodsId
        {
            get { return m_findgoodsid; }
        }

        /// <summary>
        /// 招募id
        /// </summary>
        public int RecruitGoodsId
        {
            get { return m_recruitgoodsid; }
        }

        /// <summary>
        /// Only the reply to this query creates m_lotteryData. The query must therefore succeed
        /// before any draw reply arrives, because the draw handlers call InitData on that existing
        /// object and do not create it.
        /// </summary>
        public void RequestLotteryData(LogicDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpLotteryData(netCustom);
        }


        /// <summary>
        /// 请求金币抽卡一次
        /// </summary>
        public void RequestOneMoneyLottery(bool isfree, LogicDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpOneMoneyLottery(isfree, netCustom);
        }


        /// <summary>
        /// 请求金币抽卡十次
        /// </summary>
        public void RequestTenMoneyLottery(LogicDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpTenMoneyLottery(netCustom);
        }



        /// <summary>
        /// 请求钻石抽卡一次
        /// </summary>
        public void RequestOneRubyLottery(int lotteryType, LogicDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpOneRubyLottery(lotteryType, netCustom);
        }


        /// <summary>
        /// 请求钻石抽卡十次
        /// </summary>
        public void RequestTenRubyLottery(LogicDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpTenRubyLottery(netCustom);
        }


        #region send and receive
        void SendHttpLotteryData(NetCustom customData)
        {
            CSChouKaQuery sPacket = new CSChouKaQuery();
            NetManager.Instance.SendHttp(OpDefine.CSChouKaQuery, sPacket, OnSendHttpLotteryData, customData);
        }

        void OnSendHttpLotteryData(ReceivedPacket receiveData, bool bSuccess)
        {
            // The NetCustom given to SendHttp comes back here as userCustomData, carrying the
            // caller's delegate and object across the round trip.
            NetCustom cd = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCChouKaQuery scdata = (SCChouKaQuery)receiveData.GetPacketBody(OpDefine.SCChouKaQuery);
                // Each successful query replaces the whole LotteryData object, and both goods ids
                // are taken from the same reply.
                m_lotteryData = new LotteryData();
                m_lotteryData.InitData(scdata.lotteryData);
                m_findgoodsid = scdata.lotteryData.goldBuyGoodsId;
                m_recruitgoodsid = scdata.lotteryData.rubyBuyGoodsId;
                // The callback gets code 0 and no payload, so callers read the refreshed state
                // through LotteryAllData.
                if (cd.customDelegate != null)
                    ((LogicDelegate)cd.customDelegate)(0, null, cd.customObj);
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, cd);
            }
        }

        void SendHttpOneMoneyLottery(bool isfree, NetCustom customData)
        {
            CSGoldOneTime sPacket = new CSGoldOneTime();
            // isfree picks the FREE draw type over GOLD, so the same request path serves both the
            // free and the paid single draw.
            sPacket.chouKaType = isfree ? CSGoldOneTime.GoldChouKaType.FREE : CSGoldOneTime.GoldChouKaType.GOLD;
            NetManager.Instance.SendHttp(OpDefine.CSGoldOneTime, sPacket, OnSendHttpOneMoneyLottery, customData);
        }

        void OnSendHttpOneMoneyLottery(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom cd = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCGoldOneTime scdata = (SCGoldOneTime)receiveData.GetPacketBody(OpDefine.SCGoldOneTime);
                // The lottery data sent with the draw result updates the existing object in place.
                m_lotteryData.InitData(scdata.lotteryData);
                Reward rd = GetOneShowReward(scdata.singleObject);
                if (cd.customDelegate != null)
                    ((LogicDelegate)cd.customDelegate)(0, rd, cd.customObj);

            }
            else
            {
                LogicCommon.HandleNetError(receiveData, cd);
            }
        }

        void SendHttpTenMoneyLottery(NetCustom customData)
        {
            CSGoldTenTime sPacket = new CSGoldTenTime();
            NetManager.Instance.SendHttp(OpDefine.CSGoldTenTime, sPacket, OnSendHttpTenMoneyLottery, customData);
        }

        void OnSendHttpTenMoneyLottery(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom cd = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCGoldTenTime scdata = (SCGoldTenTime)receiveData.GetPacketBody(OpDefine.SCGoldTenTime);
                m_lotteryData.InitData(scdata.lotteryData);
                // The ten-draw callback receives a List<Reward> in the reply's order, whereas the
                // single draws pass one Reward.
                List<Reward> rds = GetTenShowReward(scdata.singleObjectList);
                if (cd.customDelegate != null)
                    ((LogicDelegate)cd.customDelegate)(0, rds, cd.customObj);

            }
            else
            {
                LogicCommon.HandleNetError(receiveData, cd);
            }
        }

        void SendHttpOneRubyLottery(int lotteryType, NetCustom customData)
        {
            CSRubyOneTime sPacket = new CSRubyOneTime();
            // The int is cast straight to RubyChouKaType, so callers must pass a value that the
            // enum defines.
            sPacket.chouKaType = (CSRubyOneTime.RubyChouKaType)lotteryType;
            NetManager.Instance.SendHttp(OpDefine.CSRubyOneTime, sPacket, OnSendHttpOneRubyLottery, customData);
        }

        void OnSendHttpOneRubyLottery(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom cd = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCRubyOneTime scdata = (SCRubyOneTime)receiveData.GetPacketBody(OpDefine.SCRubyOneTime);
                m_lotteryData.InitData(scdata.lotteryData);
                Reward rd = GetOneShowReward(scdata.singleObject);
                if (cd.customDelegate != null)
                    ((LogicDelegate)cd.customDelegate)(0, rd, cd.customObj);

            }
            else
            {
                LogicCommon.HandleNetError(receiveData, cd);
            }
        }

        void SendHttpTenRubyLottery(NetCustom customData)
        {
            CSRubyTenTime sPacket = new CSRubyTenTime();
            NetManager.Instance.SendHttp(OpDefine.CSRubyTenTime, sPacket, OnSendHttpTenRubyLottery, customData);
        }

        void OnSendHttpTenRubyLottery(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom cd = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCRubyTenTime scdata = (SCRubyTenTime)receiveData.GetPacketBody(OpDefine.SCRubyTenTime);
                m_lotteryData.InitData(scdata.lotteryData);
                List<Reward> rds = GetTenShowReward(scdata.singleObjectList);
                if (cd.customDelegate != null)
                    ((LogicDelegate)cd.customDelegate)(0, rds, cd.customObj);
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, cd);
            }
        }


        /// <summary>
        /// A drawn hero is handed to HeroManager.UpdateSingleObject before it is wrapped, and this
        /// happens before the caller's callback runs. Items of other classes are only wrapped.
        /// </summary>
        Reward GetOneShowReward(SingleObject sg)
        {
            if (sg.classId == (int)DictClassEnum.Hero)
            {
                HeroManager.Instance.UpdateSingleObject(sg);
            }
            return new Reward(sg);
        }

        /// <summary>
        /// Applies the same rule as GetOneShowReward to each item and keeps the input order; an
        /// empty list gives an empty result.
        /// </summary>
        List<Reward> GetTenShowReward(List<SingleObject> sgs)
        {
            List<Reward> rd = new List<Reward>();
            foreach (SingleObject sg in sgs)
            {
                if (sg.classId == (int)DictClassEnum.Hero)
                {
                    HeroManager.Instance.UpdateSingleObject(sg);
                }
                Reward reward = new Reward(sg);
                rd.Add(reward);
            }
            return rd;
        }
        #endregion
    }


}

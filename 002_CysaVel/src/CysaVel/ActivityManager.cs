/*
 * Wraps activity-related HTTP exchanges with the server in one lazily created singleton and keeps
 * the latest decoded data for several activities in fields. Nearly every request takes one path: a
 * public method builds a CS message, packs the caller's LogicDelegate and custom object into a
 * NetCustom, and passes both to NetManager.Instance.SendHttp together with a matching response
 * method of this class. That response method recovers the NetCustom from userCustomData. On
 * success it decodes the SC body, sometimes replaces a cached field, and calls the delegate with
 * 0, a payload and the custom object; on failure it hands the packet to
 * LogicCommon.HandleNetError. Other code reads the cached fields through properties, the nested
 * classes hold the shapes passed to callbacks, and Relase drops the singleton so the next Instance
 * read starts with every cache empty.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel.PB;
using CysaVel.UI;

namespace CysaVel
{
    /// <summary>
    /// 活动管理器单例
    /// </summary>
    public class ActivityManager
    {
        /// <summary>
        /// Holds the shared manager; it stays null until Instance is first read, and Relase sets it
        /// back to null, which leaves every cached field behind with the old object.
        /// </summary>
        static private ActivityManager m_instance = null;

        /// <summary>
        /// 活动列表数据
        /// </summary>
        ActivityDataClient m_activityListData;

        //充值福利月卡数据
        private ChargeWelfareData m_chargeWelfareData;

        //等级礼包相关数据
        private LevelGiftData m_levelGiftData;

        //充值相关数据
        private ChargeOnceData m_chargeOnceData;
        /// <summary>
        /// Cache of the cumulative-recharge state; ChargeAllResp replaces it with a fresh
        /// ChargeAllData on each successful response, and the public ChargeAllData setter lets
        /// other code replace it as well.
        /// </summary>
        private ChargeAllData m_chargeAllData;
        /// <summary>
        /// Cache of the consume-gift state, rebuilt by ConsumeResp; GetConsumeResp, which claims a
        /// reward, does not touch it, so callers that need the state after a claim must send
        /// ConsumeReq again.
        /// </summary>
        private ConsumeData m_consumeData;

        // 每月签到数据
        private MonthSignInfo m_monthSignData;

        //成长计划相关数据
        private GrowPlanInfo m_growPlanData;

        // 每日充值
        DailyChargeInfo m_dailyChargeData;

        // 限时神将抽卡
        LuckDrawInfo m_luckDrawData;

        // vip商店
        InstVipShopData m_vipShopData;

        //兑换活动
        PropsExchangeData m_propsExchangeData;

        //累计登陆
        CumulativeLoginData m_cumulativeLoginData;

        //统计活动
        StatisticalActivitiesData m_statisticalActivitiesData;

        //1元购活动
        CrowdFundingInfo m_oneRmbBuyData;

        //福利活动
        WelfareData m_welfareData;

        /// <summary>
        /// Filled by ReceiveHttpGrowPlan with the info it builds from each reply; the public setter
        /// also lets other code swap in its own GrowPlanInfo, and ReceiveHttpGetGrowPlan never
        /// updates it.
        /// </summary>
        public GrowPlanInfo GrowPlanData
        {
            get
            {
                return m_growPlanData;
            }
            set
            {
                m_growPlanData = value;
            }
        }


        /// <summary>
        /// Created on the first successful on-hook response and then reused: later responses call
        /// Init on the same object instead of allocating a new one, so references already handed
        /// out see the refreshed values.
        /// </summary>
        private OnHookActivityInfo m_onHookActivityInfo;
        /// <summary>
        /// Returns null until RecvGetOnHookActivityInfo has succeeded once; there is no setter, so
        /// only that handler changes what this returns on a given instance.
        /// </summary>
        public OnHookActivityInfo OnHookInfo
        {
            get { return m_onHookActivityInfo; }
        }
        /// <summary>
        /// Because the constructor is public, instances can exist apart from Instance; each such
        /// object keeps its own caches, separate from those of the object Instance returns.
        /// </summary>
        public ActivityManager()
        {

        }


        /// <summary>
        /// Lazy singleton accessor: the first read creates the manager, and every later read
        /// returns that same object until Relase clears the static field.
        /// </summary>
        static public ActivityManager Instance
        {
            get
            {
                // When this is reached again after Relase, it builds a new manager whose caches
                // all start as null.
                if (m_instance == null)
                {
                    m_instance = new ActivityManager();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// 活动列表数据
        /// </summary>
        public ActivityDataClient ActivityListData
        {
            // Only ActivityListResp assigns the backing field, so this is null until the first
            // successful activity-list response; UpdateActivityTipRed and SetActvityTipRed return
            // without effect while it is null.
            get
            {
                return m_activityListData;
            }
        }

        /// <summary>
        /// 充值福利月卡数据
        /// </summary>
        public ChargeWelfareData ChargeWelfareData
        {
            // Set by ChargeWelfareResp from the month-status reply; GetChargeWelfareResp only
            // builds a reward list for its callback and leaves this cache as it was.
            get
            {
                return m_chargeWelfareData;
            }
            set
            {
                m_chargeWelfareData = value;
            }
        }

        /// <summary>
        /// 等级礼包相关数据
        /// </summary>
        public LevelGiftData LevelGiftData
        {
            // Rebuilt by LevelGiftResp; claiming a gift through GetLevelGiftReq leaves the cached
            // LevelGiftData unchanged until LevelGiftReq is sent again.
            get
            {
                return m_levelGiftData;
            }
            set
            {
                m_levelGiftData = value;
            }
        }

        /// <summary>
        /// 充值一次相关数据
        /// </summary>
        public ChargeOnceData ChargeOnceData
        {
            // Rebuilt by ChargeOneceResp for whichever activity type the last successful
            // ChargeOneceReq named, so it reflects only that most recent request.
            get
            {
                return m_chargeOnceData;
            }
            set
            {
                m_chargeOnceData = value;
            }
        }

        /// <summary>
        /// 充值累计相关数据
        /// </summary>
        public ChargeAllData ChargeAllData
        {
            // Like ChargeOnceData, holds only the result of the last successful ChargeAllReq,
            // whatever activity type that call named.
            get
            {
                return m_chargeAllData;
            }
            set
            {
                m_chargeAllData = value;
            }
        }

        /// <summary>
        /// 消费相关数据
        /// </summary>
        public ConsumeData ConsumeData
        {
            // Holds the last ConsumeData built by ConsumeResp; GetConsumeResp does not refresh it.
            get
            {
                return m_consumeData;
            }
            set
            {
                m_consumeData = value;
            }
        }

        // 每月签到数据
        public class MonthSignInfo
        {
            /// <summary>
            /// Filled from the monthly sign reply's info list by ReceiveHttpMonthSign; each reply
            /// gets a new MonthSignInfo, so entries from older replies are not carried over.
            /// </summary>
            public List<MonthDaySignInfo> listInfo = new List<MonthDaySignInfo>();

            // 总消耗
            public int reSignCost = 0;
            /// <summary>
            /// Taken from the reply's maxDay field; nothing here computes or checks it.
            /// </summary>
            public int reSignDay = 0;

            /// <summary>
            /// Taken from the reply's todaySigned field.
            /// </summary>
            public bool flag = false;
        }

        // 月签到奖励信息
        public class MonthSignRewardsInfo
        {
            public int type = 0;
            public int day = 0;
            public int vipLevel = 0;

            public List<SingleObject> info = new List<SingleObject>();
        }

        // 每月签到数据
        public MonthSignInfo MonthSignData
        {
            // Replaced by ReceiveHttpMonthSign on each successful monthly sign request; claiming
            // through GetMonthSign or re-signing through ReMonthSign does not update it.
            get
            {
                return m_monthSignData;
            }
            set
            {
                m_monthSignData = value;
            }
        }

        // 每日签到数据
        public class DailySignInfo
        {
            /// <summary>
            /// Filled from the daily sign reply's info list; ReceiveHttpDailySign passes this
            /// object to its callback but keeps no copy in the manager.
            /// </summary>
            public List<DaySignInfo> m_listInfo = new List<DaySignInfo>();

            /// <summary>
            /// Copied from the reply's loginDays.
            /// </summary>
            public int loginDays = 0;
        }

        // 每日签到奖励数据
        public class GetDailySignInfo
        {
            /// <summary>
            /// ReceiveHttpGetDailySign and also ReceiveHttpGetMonthSign hand this type to their
            /// callbacks, so callers of either claim must cast the payload to GetDailySignInfo.
            /// </summary>
            public List<SingleObject> objList = new List<SingleObject>();
        }

        // 月签到奖励信息
        public class GetMonthSignInfo
        {
            /// <summary>
            /// ReceiveHttpGetDailyCharge passes this type to its callback, so callers of
            /// GetDailyCharge must cast the payload to GetMonthSignInfo.
            /// </summary>
            public List<SingleObject> objList = new List<SingleObject>();
        }

        // 月签到补签信息
        public class ReMonthSignInfo
        {
            /// <summary>
            /// Built by ReceiveHttpReMonthSign from the re-sign reply's singleObject list.
            /// </summary>
            public List<SingleObject> objList = new List<SingleObject>();

            // 补签消耗
            public int reSignCost = 0;
        }

        // 成长计划数据
        public class GrowPlanInfo
        {
            /// <summary>
            /// Filled with AddRange from the reply's activityGrowthPlanInfo, so each reply gets a
            /// new list even though its elements are the reply's own objects.
            /// </summary>
            public List<ActivityGrowthPlanInfo> m_planInfo = new List<ActivityGrowthPlanInfo>();
            /// <summary>
            /// totalValue, showTotalValue and hasReceiveValue are copied one-to-one from reply
            /// fields of the same names; nothing here computes them or checks them against each
            /// other.
            /// </summary>
            public int totalValue = 0;
            public int showTotalValue = 0;
            public int hasReceiveValue = 0;
            /// <summary>
            /// Stays null only until a reply sets it; ReceiveHttpGrowPlan copies the reply's
            /// activityDescribe as is.
            /// </summary>
            public string activityDescribe = null;
            public bool isBuyGrowthPlan = false;
            /// <summary>
            /// 玩家当前的等级，服务器计算的
            /// </summary>
            public int currentLevel = 0;
        }

        // 成长计划奖励数据
        public class GrowPlanRewards
        {
            /// <summary>
            /// Comes from the claim reply's hasReceiveValue; ReceiveHttpGetGrowPlan does not copy
            /// it into m_growPlanData, so the cached GrowPlanInfo keeps its older value until the
            /// plan is requested again.
            /// </summary>
            public int hasReceiveValue = 0;
            /// <summary>
            /// Filled from the claim reply's growPlanDetailInfo list.
            /// </summary>
            public List<SingleObject> objList = new List<SingleObject>();
        }

        // 每日充值
        public DailyChargeInfo DailyChargeData
        {
            // Set by ReceiveHttpDailyCharge; ReceiveHttpGetDailyCharge leaves it alone.
            get
            {
                return m_dailyChargeData;
            }
            set
            {
                m_dailyChargeData = value;
            }
        }

        // 限时神将抽卡
        public LuckDrawInfo LuckDrawData
        {
            // Only ReceiveHttpOpenLuckDraw writes this cache; the rank refresh, the lottery and
            // the reward claims each build a separate object or list that goes to the callback and
            // is not stored.
            get
            {
                return m_luckDrawData;
            }
            set
            {
                m_luckDrawData = value;
            }
        }

        // vip商店
        public InstVipShopData VipShopData
        {
            // Holds the vipShopData object taken straight from the reply, not a wrapper built
            // here.
            get
            {
                return m_vipShopData;
            }
            set
            {
                m_vipShopData = value;
            }
        }

        //兑换活动数据
        public PropsExchangeData PropsExchangeData
        {
            // Replaced by PropsExchangeResp on success; the exchange claim handler
            // BtnPropsExchangeResp does not touch it.
            get
            {
                return m_propsExchangeData;
            }
            set
            {
                m_propsExchangeData = value;
            }
        }

        //累计登陆
        public CumulativeLoginData CumulativeLoginData
        {
            // Replaced by CumulativeLoginResp; BtnCumulativeLoginResp, which claims a reward,
            // leaves it unchanged.
            get
            {
                return m_cumulativeLoginData;
            }
            set
            {
                m_cumulativeLoginData = value;
            }
        }
        //统计活动
        public StatisticalActivitiesData StatisticalActivitiesData
        {
            // Replaced by StatisticalActivitiesResp; BtnStatisticalActivitiesResp leaves it
            // unchanged.
            get
            {
                return m_statisticalActivitiesData;
            }
            set
            {
                m_statisticalActivitiesData = value;
            }
        }
        /// <summary>
        /// Drops the shared instance so the next Instance read creates a fresh manager with every
        /// cache null; code still holding the old object keeps reading the old fields.
        /// </summary>
        public void Relase()
        {
            // Clearing the static field is all that ends the singleton: the object itself is not
            // reset, and replies to requests already sent still run their handlers on the old
            // instance and write into its fields.
            m_instance = null;
            // The field was just set to null, so this condition always holds and the log line
            // depends only on whether Unity's logger is enabled.
            if (m_instance == null)
            {
                if (UnityEngine.Debug.logger.logEnabled)
                    LogFact.Inst().LogMsg("RelaseRelaseRelaseRelaseRelaseRelase");
            }
        }
        /// <summary>
        /// 活动红点通知
        /// </summary>
        /// <param name="msg"></param>
        public void UpdateActivityTipRed(SCActivtyRedTipUpdate msg)
        {
            // A null message is ignored.
            if (msg == null)
            {
                return;
            }
            // Red-dot updates that arrive before the activity list has loaded are dropped, not
            // queued, so ActivityListResp does not replay them when it later builds the list.
            if (this.ActivityListData == null)
            {
                return;
            }
            // The whole infos collection goes to ActivityDataClient.UpdateRedState, which decides
            // how each entry is applied.
            this.ActivityListData.UpdateRedState(msg.infos);
        }
        /// <summary>
        /// 充值界面红点
        /// </summary>
        /// <param name="type"></param>
        /// <param name="isHaveTipRed"></param>
        public void SetActvityTipRed(int type, bool isHaveTipRed)
        {
            // Like UpdateActivityTipRed, does nothing until an activity list has been received.
            if (this.ActivityListData == null)
            {
                return;
            }
            // Passes the type and flag unchanged to ActivityDataClient.SetRedState; nothing here
            // checks that the type is in the list.
            this.ActivityListData.SetRedState(type, isHaveTipRed);
        }
        /// <summary>
        /// 获取活动列表
        /// </summary>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void ActivityListReq(LogicDelegate callBack, object customData = null)
        {
            // The activity-list request carries no fields.
            CSActivityList sendMsg = new CSActivityList();

            // NetCustom carries the caller's delegate and object through NetManager and back to
            // the handler through ReceivedPacket.userCustomData; each request in this class except
            // SendOppoVipGet builds one this way.
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj      = customData;
            // ActivityListResp is passed as a method of this instance, so the reply is stored on
            // the manager that sent the request.
            NetManager.Instance.SendHttp(OpDefine.CSActivityList, sendMsg, ActivityListResp, custom);
        }
        /// <summary>
        /// 活动列表返回
        /// </summary>
        /// <param name="receiveData"></param>
        public void ActivityListResp(ReceivedPacket receiveData, bool bSuccess)
        {
            // The cast relies on userCustomData being the NetCustom attached when the request was
            // sent, which every sender of this handler provides.
            NetCustom custom = (NetCustom)receiveData.userCustomData;
			if (bSuccess) 
			{
				// The body is fetched by the SC opcode and cast to the matching reply type; each
				// handler pairs one opcode with one type in the same way.
				SCActivityList recvMsg = (SCActivityList)receiveData.GetPacketBody (OpDefine.SCActivityList);
				// The client data is fully initialised by InitData before it replaces
				// m_activityListData, and the same object goes to the callback, so the caller and
				// later ActivityListData reads share it.
				ActivityDataClient clientData = new ActivityDataClient();
                clientData.InitData(recvMsg);
				m_activityListData = clientData;
                if (custom.customDelegate != null)
				{
					((LogicDelegate)custom.customDelegate)(0, clientData, custom.customObj);
				}
			} 
			else 
			{
				// On failure the cached list stays as it was and the packet plus custom data go to
				// HandleNetError; whether the caller's delegate is called on that path is decided
				// by HandleNetError.
				LogicCommon.HandleNetError (receiveData, custom);
			}
        }


        // 充值一次请求
        public void ChargeOneceReq(DictActivityTypeEnum type, LogicDelegate callBack, object customData = null)
        {
            // The enum value is converted to its int, which is what the message's activityTypeId
            // holds.
            CSAskActivityRechargeGift msg = new CSAskActivityRechargeGift();
            msg.activityTypeId = (int)type;

            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            NetManager.Instance.SendHttp(OpDefine.CSAskActivityRechargeGift, msg, ChargeOneceResp, custom);
        }

        // 充值一次响应
        public void ChargeOneceResp(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCAskActivityRechargeGift msg = (SCAskActivityRechargeGift)receiveData.GetPacketBody(OpDefine.SCAskActivityRechargeGift);

                // The cache is replaced only on success, and the new ChargeOnceData is both stored
                // and handed to the callback.
                m_chargeOnceData = new ChargeOnceData();
                m_chargeOnceData.InitData(msg);

                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, m_chargeOnceData, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        // 获取充值一次请求
        public void GetChargeOneceReq(int activityTypeId, int rechargeGiftId, LogicDelegate callBack, object customData = null)
        {
            // Claims one gift: the activity type and gift id are sent as given, with no check here
            // against the cached ChargeOnceData.
            CSGetActivityRechargeGiftReward msg = new CSGetActivityRechargeGiftReward();
            msg.activityTypeId = activityTypeId;
            msg.rechargeGiftId = rechargeGiftId;

            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            NetManager.Instance.SendHttp(OpDefine.CSGetActivityRechargeGiftReward, msg, GetChargeOneceResp, custom);
        }

        // 获取充值一次响应
        public void GetChargeOneceResp(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                // The decoded body is not read; the callback gets null, so callers learn only that
                // the claim succeeded and must send ChargeOneceReq again to see new state.
                SCGetActivityRechargeGiftReward msg = (SCGetActivityRechargeGiftReward)receiveData.GetPacketBody(OpDefine.SCGetActivityRechargeGiftReward);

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

        // 充值累计请求
        public void ChargeAllReq(DictActivityTypeEnum type, LogicDelegate callBack, object customData = null)
        {
            // Same shape as ChargeOneceReq, for the cumulative-recharge activity, converting the
            // enum to its int id.
            CSAskActivityCumulationRechargeGift msg = new CSAskActivityCumulationRechargeGift();
            msg.activityTypeId = (int)type;

            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            NetManager.Instance.SendHttp(OpDefine.CSAskActivityCumulationRechargeGift, msg, ChargeAllResp, custom);
        }

        // 充值累计响应
        public void ChargeAllResp(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCAskActivityCumulationRechargeGift msg = (SCAskActivityCumulationRechargeGift)receiveData.GetPacketBody(OpDefine.SCAskActivityCumulationRechargeGift);

                // Replaced only on success; the new object goes both to the cache and to the
                // callback.
                m_chargeAllData = new ChargeAllData();
                m_chargeAllData.InitData(msg);

                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, m_chargeAllData, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        // 获取充值累计请求
        public void GetChargeAllReq(int activityTypeId, int rechargeGiftId, LogicDelegate callBack, object customData = null)
        {
            // Sends the activity type and gift id unchanged; GetChargeAllResp handles the reply.
            CSGetActivityCumulationRechargeGift msg = new CSGetActivityCumulationRechargeGift();
            msg.activityTypeId = activityTypeId;
            msg.rechargeGiftId = rechargeGiftId;

            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            NetManager.Instance.SendHttp(OpDefine.CSGetActivityCumulationRechargeGift, msg, GetChargeAllResp, custom);
        }

        // 获取充值累计响应
        public void GetChargeAllResp(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                // This decodes packet id 59022. The body is not used, and the callback gets null.
                SCGetActivityCumulationRechargeGift msg = (SCGetActivityCumulationRechargeGift)receiveData.GetPacketBody(OpDefine.SCGetActivityCumulationRechargeGift);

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

        // 消费请求
        public void ConsumeReq(DictActivityTypeEnum type, LogicDelegate callBack, object customData = null)
        {
            // Same shape as ChargeAllReq, for the consume-gift activity.
            CSAskActivityConsumeGift msg = new CSAskActivityConsumeGift();
            msg.activityTypeId = (int)type;

            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            NetManager.Instance.SendHttp(OpDefine.CSAskActivityConsumeGift, msg, ConsumeResp, custom);
        }

        // 消费响应
        public void ConsumeResp(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            // The body is cast and cached only after bSuccess is checked. On a failed request
            // m_consumeData keeps its previous data, while the caller only sees HandleNetError.
            if (bSuccess)
            {
                SCAskActivityConsumeGift msg = (SCAskActivityConsumeGift)receiveData.GetPacketBody(OpDefine.SCAskActivityConsumeGift);

                m_consumeData = new ConsumeData();
                m_consumeData.InitData(msg);

                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, m_consumeData, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        // 获取消费请求
        public void GetConsumeReq(int activityTypeId, int consumeGiftId, LogicDelegate callBack, object customData = null)
        {
            // Sends the activity type and consume-gift id as given.
            CSGetActivityConsumeGiftReward msg = new CSGetActivityConsumeGiftReward();
            msg.activityTypeId = activityTypeId;
            msg.consumeGiftId = consumeGiftId;

            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            NetManager.Instance.SendHttp(OpDefine.CSGetActivityConsumeGiftReward, msg, GetConsumeResp, custom);
        }

        // 获取消费响应
        public void GetConsumeResp(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                // The decoded body is not used; the callback receives null and the cached
                // ConsumeData is not refreshed.
                SCGetActivityConsumeGiftReward msg = (SCGetActivityConsumeGiftReward)receiveData.GetPacketBody(OpDefine.SCGetActivityConsumeGiftReward);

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

        /// <summary>
        ///  请求等级礼包信息
        /// </summary>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void LevelGiftReq(LogicDelegate callBack, object customData = null)
        {
            // The level-gift list request has no fields.
            CSGetActivityLevelGiftRewardList msg = new CSGetActivityLevelGiftRewardList();

            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            NetManager.Instance.SendHttp(OpDefine.CSGetActivityLevelGiftRewardList, msg, LevelGiftResp, custom);
        }

        public void LevelGiftResp(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCGetActivityLevelGiftRewardList msg = (SCGetActivityLevelGiftRewardList)receiveData.GetPacketBody(OpDefine.SCGetActivityLevelGiftRewardList);

                // A new LevelGiftData is built for each successful reply, stored, and given to the
                // callback.
                m_levelGiftData = new LevelGiftData();
                m_levelGiftData.InitData(msg);

                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, m_levelGiftData, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 获取等级礼包
        /// </summary>
        /// <param name="levelGiftId"></param>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void GetLevelGiftReq(int levelGiftId, LogicDelegate callBack, object customData = null)
        {
            // Only the gift id is sent; unlike the recharge and consume claims, there is no
            // activity type.
            CSGetActivityLevelGiftReward msg = new CSGetActivityLevelGiftReward();
            msg.levelGiftId = levelGiftId;

            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            NetManager.Instance.SendHttp(OpDefine.CSGetActivityLevelGiftReward, msg, GetLevelGiftResp, custom);
        }

        public void GetLevelGiftResp(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                // The body is decoded but not read, and the callback gets null.
                SCGetActivityLevelGiftReward msg = (SCGetActivityLevelGiftReward)receiveData.GetPacketBody(OpDefine.SCGetActivityLevelGiftReward);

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

        /// <summary>
        /// 请求充值福利月卡信息
        /// </summary>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void ChargeWelfareReq(LogicDelegate callBack, object customData = null)
        {
            // The platform id is read from PlatformSDK.Instance at send time, so it must already
            // be set when this is called.
            CSMonthStatus msg = new CSMonthStatus();
            msg.platformId = PlatformSDK.Instance.PlatformId;

            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            NetManager.Instance.SendHttp(OpDefine.CSMonthStatus, msg, ChargeWelfareResp, custom);
        }

        public void ChargeWelfareResp(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCMonthStatus msg = (SCMonthStatus)receiveData.GetPacketBody(OpDefine.SCMonthStatus);

                // Stored and passed to the callback as the same object, so ChargeWelfareData read
                // inside the callback returns it.
                m_chargeWelfareData = new ChargeWelfareData();
                m_chargeWelfareData.InitData(msg);

                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, m_chargeWelfareData, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 充值福利月卡领奖
        /// </summary>
        /// <param name="cardType"></param>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void GetChargeWelfareReq(string cardType, LogicDelegate callBack, object customData = null)
        {
            // cardType is sent exactly as given.
            CSClaimMonth msg = new CSClaimMonth();
            msg.cardType = cardType;

            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            NetManager.Instance.SendHttp(OpDefine.CSClaimMonth, msg, GetChargeWelfareResp, custom);
        }

        public void GetChargeWelfareResp(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCClaimMonth msg = (SCClaimMonth)receiveData.GetPacketBody(OpDefine.SCClaimMonth);

                // Reward.GenrateRewardList turns the reply's gain into a List<Reward> for the
                // callback; the cached ChargeWelfareData is not updated by the claim.
                List<Reward> gainList = Reward.GenrateRewardList(msg.gain);
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, gainList, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

		/// <summary>
		/// 成长计划请求
		/// </summary>
		/// <param name="type">活动类型</param>
		/// <param name="callBack">Call back.</param>
		/// <param name="customData">Custom data.</param>
		public void GrowPlanPage(int type, LogicDelegate callBack, object customData = null)
		{
			// Wraps the callback and delegates to SendHttpGrowPlan, which can also be called
			// directly with an existing NetCustom; the sign, daily charge, luck draw and VIP shop
			// requests use the same split into a wrapper and a SendHttp method.
			NetCustom custom= new NetCustom();
			custom.customDelegate = callBack;
			custom.customObj = customData;
			SendHttpGrowPlan(type, custom);
		}
		/// <summary>
		/// 成长计划请求
		/// </summary>
		/// <param name="type">Type.</param>
		/// <param name="custom">Custom.</param>
		public void SendHttpGrowPlan(int type,NetCustom custom)
		{
			CSActivityGrowthPlan msgInfo = new CSActivityGrowthPlan();
			// type is sent as activityTypeId without any check here.
			msgInfo.activityTypeId = type;

			NetManager.Instance.SendHttp(OpDefine.CSActivityGrowthPlan, msgInfo, ReceiveHttpGrowPlan, custom);
		}
		/// <summary>
		/// 成长计划请求返回
		/// </summary>
		/// <param name="receiveData">Receive data.</param>
		/// <param name="bSuccess">If set to <c>true</c> success.</param>
		public void ReceiveHttpGrowPlan(ReceivedPacket receiveData, bool bSuccess)
		{
			NetCustom custom = (NetCustom)receiveData.userCustomData;
			// bSuccess == true is the same test the other handlers write as bSuccess.
			if (bSuccess == true) 
			{
				SCActivityGrowthPlan recvMsg = (SCActivityGrowthPlan)receiveData.GetPacketBody (OpDefine.SCActivityGrowthPlan);
                // A new GrowPlanInfo is built per reply and every field below comes from this
                // reply, so nothing is carried over from the previous cached info.
                GrowPlanInfo info = new GrowPlanInfo();
                info.m_planInfo.AddRange(recvMsg.activityGrowthPlanInfo);
                info.totalValue = recvMsg.totalValue;
                info.showTotalValue = recvMsg.showTotalValue;
				info.hasReceiveValue = recvMsg.hasReceiveValue;
                info.activityDescribe = recvMsg.activityDescribe;
                info.isBuyGrowthPlan = recvMsg.isBuyGrowthPlan;

                // currentLevel comes from the server reply, not from local player data.
                info.currentLevel = recvMsg.currentLevel;

                // The cache is replaced before the callback runs, so GrowPlanData read inside the
                // callback returns this same object.
                m_growPlanData = info;
                if (custom.customDelegate != null)
				{
                    ((LogicDelegate)custom.customDelegate)(0, info, custom.customObj);
				}
			} 
			else 
			{
				LogicCommon.HandleNetError (receiveData, custom);
			}
		}

		/// <summary>
		/// 领取成长计划章节奖励
		/// </summary>
		/// <param name="id">Identifier.</param>
		/// <param name="callBack">Call back.</param>
		/// <param name="customData">Custom data.</param>
		public void GetGrowPlan(int type, int id, LogicDelegate callBack, object customData = null)
		{
			NetCustom custom= new NetCustom();
			custom.customDelegate = callBack;
			custom.customObj = customData;
			SendHttpGetGrowPlan(type, id, custom);
		}
		/// <summary>
		/// 领取成长计划章节奖励
		/// </summary>
		/// <param name="id">Identifier.</param>
		/// <param name="custom">Custom.</param>
		public void SendHttpGetGrowPlan(int type, int id, NetCustom custom)
		{
			// Both the activity type and the plan id are sent; ReceiveHttpGetGrowPlan reads back
			// the granted items and the new received value.
			CSGetActivityGrowthPlanReward msgInfo = new CSGetActivityGrowthPlanReward();
			msgInfo.activityTypeId = type;
			msgInfo.growthPlanId = id;

			NetManager.Instance.SendHttp(OpDefine.CSGetActivityGrowthPlanReward, msgInfo, ReceiveHttpGetGrowPlan, custom);
		}
		/// <summary>
		/// 领取成长计划章节奖励返回
		/// </summary>
		/// <param name="receiveData">Receive data.</param>
		/// <param name="bSuccess">If set to <c>true</c> success.</param>
		public void ReceiveHttpGetGrowPlan(ReceivedPacket receiveData, bool bSuccess)
		{
			NetCustom custom = (NetCustom)receiveData.userCustomData;
			if (bSuccess == true) 
			{
				SCGetActivityGrowthPlanReward recvMsg = (SCGetActivityGrowthPlanReward)receiveData.GetPacketBody (OpDefine.SCGetActivityGrowthPlanReward);
				// The result object goes only to the callback; m_growPlanData keeps its older
				// values.
				GrowPlanRewards info = new GrowPlanRewards();
				info.objList.AddRange(recvMsg.growPlanDetailInfo);
                info.hasReceiveValue = recvMsg.hasReceiveValue;
				
                if (custom.customDelegate != null)
				{
					((LogicDelegate)custom.customDelegate)(0, info, custom.customObj);
				}
			} 
			else 
			{
				LogicCommon.HandleNetError (receiveData, custom);
			}
		}

		/// <summary>
		/// 发放每日签到奖励请求
		/// </summary>
		/// <param name="callBack"></param>
		/// <param name="customData"></param>
		public void DailySignPage(LogicDelegate callBack, object customData = null)
		{
			NetCustom custom= new NetCustom();
			custom.customDelegate = callBack;
			custom.customObj = customData;
			SendHttpDailySign(custom);
		}

		/// <summary>
		/// 发放每日签到奖励请求
		/// </summary>
		/// <param name="custom"></param>
		public void SendHttpDailySign(NetCustom custom)
		{
			// The daily sign request carries no fields.
			CSGetDaySign msgInfo = new CSGetDaySign();

			NetManager.Instance.SendHttp(OpDefine.CSGetDaySign, msgInfo, ReceiveHttpDailySign, custom);
		}

		/// <summary>
		/// 发放每日签到奖励返回
		/// </summary>
		/// <param name="receiveData"></param>
		/// <param name="bSuccess"></param>
		public void ReceiveHttpDailySign(ReceivedPacket receiveData, bool bSuccess)
		{
			NetCustom custom = (NetCustom)receiveData.userCustomData;
			if (bSuccess == true) 
			{
				SCGetDaySign recvMsg = (SCGetDaySign)receiveData.GetPacketBody (OpDefine.SCGetDaySign);
				// The entries are copied into a new DailySignInfo, which is passed to the callback
				// and not cached.
				DailySignInfo info = new DailySignInfo();
				info.m_listInfo.AddRange(recvMsg.info);
				info.loginDays = recvMsg.loginDays;

				if (custom.customDelegate != null)
				{
					((LogicDelegate)custom.customDelegate)(0, info, custom.customObj);
				}
			} 
			else 
			{
				LogicCommon.HandleNetError (receiveData, custom);
			}
		}

		/// <summary>
		/// 领取每日签到奖励请求
		/// </summary>
		/// <param name="day"></param>
		/// <param name="callBack"></param>
		/// <param name="customData"></param>
		public void GetDailySign(int day, LogicDelegate callBack, object customData = null)
		{
			NetCustom custom= new NetCustom();
			custom.customDelegate = callBack;
			custom.customObj = customData;
			SendHttpGetDailySign(day, custom);
		}

		/// <summary>
		/// 领取每日签到奖励请求
		/// </summary>
		/// <param name="day"></param>
		/// <param name="custom"></param>
		public void SendHttpGetDailySign(int day, NetCustom custom)
		{
			CSGetDaySignReward msgInfo = new CSGetDaySignReward();
			// day goes into theDay unchanged; there is no range check here.
			msgInfo.theDay = day;

			NetManager.Instance.SendHttp(OpDefine.CSGetDaySignReward, msgInfo, ReceiveHttpGetDailySign, custom);
		}
		/// <summary>
		/// 领取每日签到奖励返回
		/// </summary>
		/// <param name="receiveData"></param>
		/// <param name="bSuccess"></param>
		public void ReceiveHttpGetDailySign(ReceivedPacket receiveData, bool bSuccess)
		{
			NetCustom custom = (NetCustom)receiveData.userCustomData;
			if (bSuccess == true) 
			{
				SCGetDaySignReward recvMsg = (SCGetDaySignReward)receiveData.GetPacketBody (OpDefine.SCGetDaySignReward);
				// Only the granted objects are read from the reply.
				GetDailySignInfo info = new GetDailySignInfo();
				info.objList.AddRange(recvMsg.singleObject);

				if (custom.customDelegate != null)
				{
					((LogicDelegate)custom.customDelegate)(0, info, custom.customObj);
				}
			} 
			else 
			{
				LogicCommon.HandleNetError (receiveData, custom);
			}
		}

		/// <summary>
		/// 每月签到请求
		/// </summary>
		/// <param name="callBack">Call back.</param>
		/// <param name="customData">Custom data.</param>
		public void MonthSignPage(LogicDelegate callBack, object customData = null)
		{
			NetCustom custom= new NetCustom();
			custom.customDelegate = callBack;
			custom.customObj = customData;
			SendHttpMonthSign(custom);
		}
		/// <summary>
		/// 每月签到请求
		/// </summary>
		/// <param name="custom"></param>
		public void SendHttpMonthSign(NetCustom custom)
		{
			// The monthly sign request carries no fields.
			CSGetMonthDaySign msgInfo = new CSGetMonthDaySign();

			NetManager.Instance.SendHttp(OpDefine.CSGetMonthDaySign, msgInfo, ReceiveHttpMonthSign, custom);
		}
		/// <summary>
		/// 每月签到请求返回
		/// </summary>
		/// <param name="receiveData"></param>
		/// <param name="bSuccess"></param>
		public void ReceiveHttpMonthSign(ReceivedPacket receiveData, bool bSuccess)
		{
			NetCustom custom = (NetCustom)receiveData.userCustomData;
			if (bSuccess == true) 
			{
				SCGetMonthDaySign recvMsg = (SCGetMonthDaySign)receiveData.GetPacketBody (OpDefine.SCGetMonthDaySign);
				// Built fresh for each reply, so stale entries from an earlier MonthSignInfo never
				// mix in.
				MonthSignInfo info = new MonthSignInfo();
                info.listInfo.AddRange(recvMsg.info);
				// resignNeed becomes reSignCost and maxDay becomes reSignDay; the names differ
				// between the reply and MonthSignInfo, and this mapping is where they line up.
				info.reSignCost = recvMsg.resignNeed;
				info.reSignDay = recvMsg.maxDay;
				info.flag = recvMsg.todaySigned;
                
				// Cached before the callback runs, so MonthSignData read inside the callback
				// returns this same object.
				m_monthSignData = info;
				if (custom.customDelegate != null)
				{
					((LogicDelegate)custom.customDelegate)(0, info, custom.customObj);
				}
			} 
			else 
			{
				LogicCommon.HandleNetError (receiveData, custom);
			}
		}

		/// <summary>
		/// 领取每月签到奖励请求
		/// </summary>
		/// <param name="type">Type.</param> 
		/// <param name="day">Day.</param> 
		/// <param name="callBack">Call back.</param>
		/// <param name="customData">Custom data.</param>
		public void GetMonthSign(int type, int day, LogicDelegate callBack, object customData = null)
		{
			NetCustom custom= new NetCustom();
			custom.customDelegate = callBack;
			custom.customObj = customData;
			SendHttpGetMonthSign(type, day, custom);
		}
		/// <summary>
		/// 领取每月签到奖励请求
		/// </summary>
		/// <param name="type">Type.</param>
		/// <param name="day">Day.</param>
		/// <param name="custom">Custom.</param>
		public void SendHttpGetMonthSign(int type, int day, NetCustom custom)
		{
			CSGetMonthDaySignReward msgInfo = new CSGetMonthDaySignReward();
			// type and day are sent as given; theDay is the same field name the daily claim uses.
			msgInfo.type = type;
			msgInfo.theDay = day;

			NetManager.Instance.SendHttp(OpDefine.CSGetMonthDaySignReward, msgInfo, ReceiveHttpGetMonthSign, custom);
		}
		/// <summary>
		/// 领取每月签到奖励返回
		/// </summary>
		/// <param name="receiveData"></param>
		/// <param name="bSuccess"></param>
		public void ReceiveHttpGetMonthSign(ReceivedPacket receiveData, bool bSuccess)
		{
			NetCustom custom = (NetCustom)receiveData.userCustomData;
			if (bSuccess == true) 
			{
				SCGetMonthDaySignReward recvMsg = (SCGetMonthDaySignReward)receiveData.GetPacketBody (OpDefine.SCGetMonthDaySignReward);
				// The reply's items are wrapped in a GetDailySignInfo, the same type the daily
				// claim returns.
				GetDailySignInfo info = new GetDailySignInfo();
                info.objList.AddRange(recvMsg.singleObject);
				
                if (custom.customDelegate != null)
				{
					((LogicDelegate)custom.customDelegate)(0, info, custom.customObj);
				}
			} 
			else 
			{
				LogicCommon.HandleNetError (receiveData, custom);
			}
		}

		/// <summary>
		/// 补签请求
		/// </summary>
		/// <param name="callBack">Call back.</param>
		/// <param name="customData">Custom data.</param>
		public void ReMonthSign(LogicDelegate callBack, object customData = null)
		{
			NetCustom custom= new NetCustom();
			custom.customDelegate = callBack;
			custom.customObj = customData;
			SendHttpReMonthSign(custom);
		}
		/// <summary>
		/// 补签请求
		/// </summary>
		/// <param name="custom"></param>
		public void SendHttpReMonthSign(NetCustom custom)
		{
			// The re-sign request has no fields, so the client names no day here.
			CSResignMonthDaySignReward msgInfo = new CSResignMonthDaySignReward();

			NetManager.Instance.SendHttp(OpDefine.CSResignMonthDaySignReward, msgInfo, ReceiveHttpReMonthSign, custom);
		}
		/// <summary>
		/// 补签请求返回
		/// </summary>
		/// <param name="receiveData"></param>
		/// <param name="bSuccess"></param>
		public void ReceiveHttpReMonthSign(ReceivedPacket receiveData, bool bSuccess)
		{
			NetCustom custom = (NetCustom)receiveData.userCustomData;
			if (bSuccess == true) 
			{
				SCResignMonthDaySignReward recvMsg = (SCResignMonthDaySignReward)receiveData.GetPacketBody (OpDefine.SCResignMonthDaySignReward);
				
				// The cost comes from the reply's resignNeed; the cached MonthSignInfo keeps its
				// own reSignCost until MonthSignPage is called again.
				ReMonthSignInfo info = new ReMonthSignInfo();
				info.reSignCost = recvMsg.resignNeed;
                info.objList.AddRange(recvMsg.singleObject);

                if (custom.customDelegate != null)
				{
					((LogicDelegate)custom.customDelegate)(0, info, custom.customObj);
				}
			} 
			else 
			{
				LogicCommon.HandleNetError (receiveData, custom);
			}
		}

		/// <summary>
		/// 每日充值请求
		/// </summary>
		/// <param name="callBack"></param>
		/// <param name="customData"></param>
		public void DailyCharge(LogicDelegate callBack, object customData = null)
		{
			NetCustom custom= new NetCustom();
			custom.customDelegate = callBack;
			custom.customObj = customData;
			SendHttpDailyCharge(custom);
		}
		/// <summary>
		/// 每日充值请求
		/// </summary>
		/// <param name="custom"></param>
		public void SendHttpDailyCharge(NetCustom custom)
		{
			// The daily charge request carries no fields.
			CSGetDailyGiftInfo msgInfo = new CSGetDailyGiftInfo();

			NetManager.Instance.SendHttp(OpDefine.CSGetDailyGiftInfo, msgInfo, ReceiveHttpDailyCharge, custom);
		}
		/// <summary>
		/// 发每日充值请求返回
		/// </summary>
		/// <param name="receiveData"></param>
		/// <param name="bSuccess"></param>
		public void ReceiveHttpDailyCharge(ReceivedPacket receiveData, bool bSuccess)
		{
			NetCustom custom = (NetCustom)receiveData.userCustomData;
			if (bSuccess == true) 
			{
				SCGetDailyGiftInfo recvMsg = (SCGetDailyGiftInfo)receiveData.GetPacketBody (OpDefine.SCGetDailyGiftInfo);
				// All nine DailyChargeInfo fields are overwritten from the reply, so none of the
				// class defaults reach the cache on this path.
				DailyChargeInfo info = new DailyChargeInfo();
				info.endTime = recvMsg.endTime;
				info.needRecharge = recvMsg.needRecharge;
				info.todayRecharge = recvMsg.todayRecharge;
				// Two separate item lists are kept: objList from singleObject and finalObjList
				// from finalSingleObject.
				info.objList.AddRange(recvMsg.singleObject);
                info.finalObjList.AddRange(recvMsg.finalSingleObject);
				info.goalDay = recvMsg.goalDay;
				info.status = recvMsg.status;
                info.finalstatus = recvMsg.finalstatus;
				info.photo = recvMsg.photo;
				// Cached before the callback, so DailyChargeData read inside the callback returns
				// this object.
				m_dailyChargeData = info;
				if (custom.customDelegate != null)
				{
					((LogicDelegate)custom.customDelegate)(0, info, custom.customObj);
				}
			} 
			else 
			{
				LogicCommon.HandleNetError (receiveData, custom);
			}
		}

		/// <summary>
		/// 领取每日充值比奖励请求
		/// </summary>
		/// <param name="type"></param>
		/// <param name="callBack"></param>
		/// <param name="customData"></param>
		public void GetDailyCharge(int type, LogicDelegate callBack, object customData = null)
		{
			NetCustom custom= new NetCustom();
			custom.customDelegate = callBack;
			custom.customObj = customData;
			SendHttpGetDailyCharge(type, custom);
		}
		/// <summary>
		/// 领取每日充值请求
		/// </summary>
		/// <param name="type"></param>
		/// <param name="custom"></param>
		public void SendHttpGetDailyCharge(int type, NetCustom custom)
		{
			CSGetDailyGiftReward msgInfo = new CSGetDailyGiftReward();
			// type is sent as given.
			msgInfo.type = type;

			NetManager.Instance.SendHttp(OpDefine.CSGetDailyGiftReward, msgInfo, ReceiveHttpGetDailyCharge, custom);
		}
		/// <summary>
		/// 领取每日充值请求返回
		/// </summary>
		/// <param name="receiveData"></param>
		/// <param name="bSuccess"></param>
		public void ReceiveHttpGetDailyCharge(ReceivedPacket receiveData, bool bSuccess)
		{
			NetCustom custom = (NetCustom)receiveData.userCustomData;
			if (bSuccess == true) 
			{
				SCGetDailyGiftReward recvMsg = (SCGetDailyGiftReward)receiveData.GetPacketBody (OpDefine.SCGetDailyGiftReward);
				// The callback payload is a GetMonthSignInfo holding only the granted objects.
				GetMonthSignInfo info = new GetMonthSignInfo();
				info.objList.AddRange(recvMsg.singleObject);
                
				if (custom.customDelegate != null)
				{
					((LogicDelegate)custom.customDelegate)(0, info, custom.customObj);
				}
			} 
			else 
			{
				LogicCommon.HandleNetError (receiveData, custom);
			}
		}

		/// <summary>
		/// 限时神将打开卡池
		/// </summary>
		/// <param name="callBack"></param>
		/// <param name="customData"></param>
		public void OpenLuckDraw(LogicDelegate callBack, object customData = null)
		{
			NetCustom custom= new NetCustom();
			custom.customDelegate = callBack;
			custom.customObj = customData;
			SendHttpOpenLuckDraw(custom);
		}
		/// <summary>
		/// 限时神将抽卡请求
		/// </summary>
		/// <param name="custom"></param>
		public void SendHttpOpenLuckDraw(NetCustom custom)
		{
			// The luck-draw info request carries no fields.
			CSGetLuckDrawInfo msgInfo = new CSGetLuckDrawInfo();

			NetManager.Instance.SendHttp(OpDefine.CSGetLuckDrawInfo, msgInfo, ReceiveHttpOpenLuckDraw, custom);
		}
		/// <summary>
		/// 限时神将抽卡请求返回
		/// </summary>
		/// <param name="receiveData"></param>
		/// <param name="bSuccess"></param>
		public void ReceiveHttpOpenLuckDraw(ReceivedPacket receiveData, bool bSuccess)
		{
			NetCustom custom = (NetCustom)receiveData.userCustomData;
			if (bSuccess == true) 
			{
				SCGetLuckDrawInfo recvMsg = (SCGetLuckDrawInfo)receiveData.GetPacketBody (OpDefine.SCGetLuckDrawInfo);
				// Every LuckDrawInfo field except itemIndexList is filled from the reply;
				// itemIndexList stays empty on this path, and only ReceiveHttpGetItems fills it.
				LuckDrawInfo info = new LuckDrawInfo();
				info.endTime = recvMsg.endTime;
				info.myScore = recvMsg.myScore;
				info.myRank = recvMsg.myRank;
				info.itemsList.AddRange(recvMsg.items);
				info.ranksList.AddRange(recvMsg.ranks);
				// The reply's free field is stored as isfree.
				info.isfree = recvMsg.free;
				info.oneCost = recvMsg.oneCost;
				info.tenCost = recvMsg.tenCost;
				// Cached before the callback; this is the only handler that writes m_luckDrawData.
				m_luckDrawData = info;
				if (custom.customDelegate != null)
				{
					((LogicDelegate)custom.customDelegate)(0, info, custom.customObj);
				}
			} 
			else 
			{
				LogicCommon.HandleNetError (receiveData, custom);
			}
		}

		/// <summary>
		/// 刷新限时神将卡池排行榜
		/// </summary>
		/// <param name="callBack"></param>
		/// <param name="customData"></param>
		public void RefreshLuckDrawRank(LogicDelegate callBack, object customData = null)
		{
			NetCustom custom= new NetCustom();
			custom.customDelegate = callBack;
			custom.customObj = customData;
			SendHttpRefreshRank(custom);
		}
		/// <summary>
		/// 限时神将抽卡刷新请求
		/// </summary>
		/// <param name="custom"></param>
		public void SendHttpRefreshRank(NetCustom custom)
		{
			// The rank refresh request carries no fields.
			CSRefreshRank msgInfo = new CSRefreshRank();

			NetManager.Instance.SendHttp(OpDefine.CSRefreshRank, msgInfo, ReceiveHttpRefreshRank, custom);
		}
		/// <summary>
		/// 限时神将抽卡刷新请求返回
		/// </summary>
		/// <param name="receiveData"></param>
		/// <param name="bSuccess"></param>
		public void ReceiveHttpRefreshRank(ReceivedPacket receiveData, bool bSuccess)
		{
			NetCustom custom = (NetCustom)receiveData.userCustomData;
			if (bSuccess == true) 
			{
				SCRefreshRank recvMsg = (SCRefreshRank)receiveData.GetPacketBody (OpDefine.SCRefreshRank);
				// The new info is not cached, so LuckDrawData keeps its old score, rank and
				// ranking until OpenLuckDraw runs again.
				LuckDrawInfo info = new LuckDrawInfo();
				// If the body decodes to null, the callback still receives a LuckDrawInfo, holding
				// only the class defaults and empty lists.
				if (recvMsg != null)
				{
					info.myScore = recvMsg.myScore;
					info.myRank = recvMsg.myRank;
					info.ranksList.AddRange(recvMsg.ranks);
				}
				if (custom.customDelegate != null)
				{
					((LogicDelegate)custom.customDelegate)(0, info, custom.customObj);
				}
			} 
			else 
			{
				LogicCommon.HandleNetError (receiveData, custom);
			}
		}

		/// <summary>
		/// 限时神将抽卡
		/// </summary>
		/// <param name="times"></param>
		/// <param name="callBack"></param>
		/// <param name="customData"></param>
		public void GetLuckDrawItems(int times, LogicDelegate callBack, object customData = null)
		{
			NetCustom custom= new NetCustom();
			custom.customDelegate = callBack;
			custom.customObj = customData;
			SendHttpGetItems(times, custom);
		}
		/// <summary>
		/// 限时神将抽卡请求
		/// </summary>
		/// <param name="times"></param>
		/// <param name="custom"></param>
		public void SendHttpGetItems(int times, NetCustom custom)
		{
			CSLuckDrawLottery msgInfo = new CSLuckDrawLottery();
			// times is sent unchanged; nothing here compares it with oneCost or tenCost.
			msgInfo.times = times;

			NetManager.Instance.SendHttp(OpDefine.CSLuckDrawLottery, msgInfo, ReceiveHttpGetItems, custom);
		}
		/// <summary>
		/// 限时神将抽卡请求返回
		/// </summary>
		/// <param name="receiveData"></param>
		/// <param name="bSuccess"></param>
		public void ReceiveHttpGetItems(ReceivedPacket receiveData, bool bSuccess)
		{
			NetCustom custom = (NetCustom)receiveData.userCustomData;
			if (bSuccess == true) 
			{
				SCLuckDrawLottery recvMsg = (SCLuckDrawLottery)receiveData.GetPacketBody (OpDefine.SCLuckDrawLottery);
				// Carries score, rank, ranking and the drawn item indexes; endTime, the costs,
				// isfree and itemsList keep their class defaults because they are not copied here.
				LuckDrawInfo info = new LuckDrawInfo();
				info.myScore = recvMsg.myScore;
				info.myRank = recvMsg.myRank;
				info.ranksList.AddRange(recvMsg.ranks);
				// The itemIndex values are copied as plain ints; nothing here resolves them to
				// items.
				info.itemIndexList.AddRange(recvMsg.itemIndex);
				if (custom.customDelegate != null)
				{
					((LogicDelegate)custom.customDelegate)(0, info, custom.customObj);
				}
			} 
			else 
			{
				LogicCommon.HandleNetError (receiveData, custom);
			}
		}

		/// <summary>
		/// 领取限时神将抽卡积分排行榜奖励
		/// </summary>
		/// <param name="type"></param>
		/// <param name="callBack"></param>
		/// <param name="customData"></param>
		public void GetLuckDrawRankPointsReward(int type, LogicDelegate callBack, object customData = null)
		{
			NetCustom custom= new NetCustom();
			custom.customDelegate = callBack;
			custom.customObj = customData;
			SendHttpRankPointsReward(type, custom);
		}
		/// <summary>
		/// 领取限时神将抽卡积分排行榜奖励请求
		/// </summary>
		/// <param name="type"></param>
		/// <param name="custom"></param>
		public void SendHttpRankPointsReward(int type, NetCustom custom)
		{
			CSGetRewardByType msgInfo = new CSGetRewardByType();
			// type is sent as given.
			msgInfo.type = type;

			NetManager.Instance.SendHttp(OpDefine.CSGetRewardByType, msgInfo, ReceiveHttpRankPointsReward, custom);
		}
		/// <summary>
		/// 领取限时神将抽卡积分排行榜奖励请求返回
		/// </summary>
		/// <param name="receiveData"></param>
		/// <param name="bSuccess"></param>
		public void ReceiveHttpRankPointsReward(ReceivedPacket receiveData, bool bSuccess)
		{
			NetCustom custom = (NetCustom)receiveData.userCustomData;
			if (bSuccess == true) 
			{
				SCGetRewardByType recvMsg = (SCGetRewardByType)receiveData.GetPacketBody (OpDefine.SCGetRewardByType);
				// Collects rank rewards and score boxes into one object for the callback; nothing
				// is cached.
				LuckDrawPointsRankReward info = new LuckDrawPointsRankReward();
				info.ranksList.AddRange(recvMsg.rankItems);
				info.pointsList.AddRange(recvMsg.scoreItems);
				if (custom.customDelegate != null)
				{
					((LogicDelegate)custom.customDelegate)(0, info, custom.customObj);
				}
			} 
			else 
			{
				LogicCommon.HandleNetError (receiveData, custom);
			}
		}

		/// <summary>
		/// 领取限时神将抽卡积分奖励
		/// </summary>
		/// <param name="points"></param>
		/// <param name="callBack"></param>
		/// <param name="customData"></param>
		public void GetLuckDrawPointsRewards(int points, LogicDelegate callBack, object customData = null)
		{
			NetCustom custom= new NetCustom();
			custom.customDelegate = callBack;
			custom.customObj = customData;
			SendHttpPointsRewards(points, custom);
		}
		/// <summary>
		/// 领取限时神将抽卡积分奖励请求
		/// </summary>
		/// <param name="points"></param>
		/// <param name="custom"></param>
		public void SendHttpPointsRewards(int points, NetCustom custom)
		{
			CSGetLuckDrawScoreReward msgInfo = new CSGetLuckDrawScoreReward();
			// points is sent in the score field.
			msgInfo.score = points;

			NetManager.Instance.SendHttp(OpDefine.CSGetLuckDrawScoreReward, msgInfo, ReceiveHttpPointsRewards, custom);
		}
		/// <summary>
		/// 领取限时神将抽卡积分奖励请求返回
		/// </summary>
		/// <param name="receiveData"></param>
		/// <param name="bSuccess"></param>
		public void ReceiveHttpPointsRewards(ReceivedPacket receiveData, bool bSuccess)
		{
			NetCustom custom = (NetCustom)receiveData.userCustomData;
			if (bSuccess == true) 
			{
				SCGetLuckDrawScoreReward recvMsg = (SCGetLuckDrawScoreReward)receiveData.GetPacketBody (OpDefine.SCGetLuckDrawScoreReward);
				// The reward items are copied into a plain List<SingleObject>, so this callback
				// payload, unlike the other luck-draw results, is not a wrapper class.
				List<SingleObject> info = new List<SingleObject>();
                info.AddRange(recvMsg.items);
				if (custom.customDelegate != null)
				{
					((LogicDelegate)custom.customDelegate)(0, info, custom.customObj);
				}
			} 
			else 
			{
				LogicCommon.HandleNetError (receiveData, custom);
			}
		}

		/// <summary>
		/// Builds the luck draw's remaining-time text from UserManager's end time and the server
		/// clock, and returns an empty string once the end has passed; it does not read the cached
		/// LuckDrawInfo.endTime.
		/// </summary>
		public string LuckDrawTime()
		{
			//计算活动结束时间
			long endTime = UserManager.Instance.LuckDrawEndTime;
			long serverTime = ServerTimerTool.ServerUtcNow;
			// Equality counts as ended, so the exact end instant also yields an empty string.
			if (endTime > serverTime)
			{
				// The gap is divided by 1000 and truncated to whole seconds; for example endTime -
				// serverTime = 3,725,400 gives 3725, which is then formatted with ":" as the
				// separator.
				int rank = (int)((endTime - serverTime) / 1000);
				return UICommon.DivisionTimeDescFormat(rank, ":");
			}
			else
			{
				// Callers get an empty string rather than a zero or negative duration.
				return string.Empty;
			}
		}

        /// <summary>
        /// 商店界面请求
        /// </summary>
        /// <param name="type">Type.</param>
        /// <param name="callBack">Call back.</param>
        /// <param name="customData">Custom data.</param>
        public void VipShopPage(int type, LogicDelegate callBack, object customData = null)
        {
            // Wraps the callback and then delegates to SendHttpVipShop.
            NetCustom custom= new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpVipShop(type, custom);
        }
        /// <summary>
        /// 商店界面请求
        /// </summary>
        /// <param name="type">Type.</param>
        /// <param name="custom">Custom.</param>
        public void SendHttpVipShop(int type,NetCustom custom)
        {
            // type is sent as shopType.
            CSAskVipShopItemList msgInfo = new CSAskVipShopItemList();
            msgInfo.shopType = type;

            NetManager.Instance.SendHttp(OpDefine.CSAskVipShopItemList, msgInfo, ReceiveHttpVipShop, custom);
        }
        /// <summary>
        /// 商店界面请求返回
        /// </summary>
        /// <param name="receiveData">Receive data.</param>
        /// <param name="bSuccess">If set to <c>true</c> success.</param>
        public void ReceiveHttpVipShop(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess == true) 
            {
                SCAskVipShopItemList recvMsg = (SCAskVipShopItemList)receiveData.GetPacketBody (OpDefine.SCAskVipShopItemList);

                // The reply's vipShopData object is stored as is and also passed to the callback,
                // so the caller and VipShopData refer to the same object.
                InstVipShopData info = recvMsg.vipShopData;
                m_vipShopData = info;
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, info, custom.customObj);
                }
            } 
            else 
            {
                LogicCommon.HandleNetError (receiveData, custom);
            }
        }
        /// <summary>
        /// 累计登陆界面请求
        /// </summary>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void CumulativeLoginReq(LogicDelegate callBack, object customData = null)
        {
            // The cumulative-login request carries no fields.
            CSGetTotalLoginActivityInfo sendMsg = new CSGetTotalLoginActivityInfo();

            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj      = customData;
            NetManager.Instance.SendHttp(OpDefine.CSGetTotalLoginActivityInfo, sendMsg, CumulativeLoginResp, custom);
        }
        /// <summary>
        /// 累计登陆界面返回
        /// </summary>
        /// <param name="receiveData"></param>
        /// <param name="bSuccess"></param>
        private void CumulativeLoginResp(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            // As with ConsumeResp, the cache is rebuilt only after success is checked. A failed call
            // keeps m_cumulativeLoginData.
            if (bSuccess)
            {
                SCGetTotalLoginActivityInfo recvMsg = (SCGetTotalLoginActivityInfo)receiveData.GetPacketBody(OpDefine.SCGetTotalLoginActivityInfo);
                m_cumulativeLoginData = new CumulativeLoginData();
                m_cumulativeLoginData.InitData(recvMsg);
                // The callback gets the raw reply, while the cache holds the CumulativeLoginData
                // built from it.
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, recvMsg, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }
        /// <summary>
        /// 累计登陆界面领取请求
        /// </summary>
        /// <param name="index"></param>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void BtnCumulativeLoginReq(int index, LogicDelegate callBack, object customData = null)
        {
            CSGetTotalLoginActivityReward sendMsg = new CSGetTotalLoginActivityReward();
            // index is chosen by the caller and sent unchanged.
            sendMsg.index = index;

            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            NetManager.Instance.SendHttp(OpDefine.CSGetTotalLoginActivityReward, sendMsg, BtnCumulativeLoginResp, custom);
        }
        /// <summary>
        /// 累计登陆界面领取返回
        /// </summary>
        /// <param name="receiveData"></param>
        /// <param name="bSuccess"></param>
        private void BtnCumulativeLoginResp(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            // The claim response is decoded as SCGetTotalLoginActivityReward from packet id 64612.
            SCGetTotalLoginActivityReward recvMsg = (SCGetTotalLoginActivityReward)receiveData.GetPacketBody(OpDefine.SCGetTotalLoginActivityReward);
            // The callback receives the decoded claim reply itself; m_cumulativeLoginData is not
            // rebuilt, so showing the claim needs a new CumulativeLoginReq.
            if (bSuccess)
            {
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, recvMsg, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }
        /// <summary>
        /// 一元购活动时间
        /// </summary>
        /// <returns></returns>
        public string CrowdFundingTime()
        {
            // Returns an empty string without reading the start or end time held in
            // m_oneRmbBuyData.
            return string.Empty;
        }

        /// <summary>
        /// 1元购请求
        /// </summary>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void OneRmbBuy(LogicDelegate callBack, object customData = null, bool showWait = true)
        {
            // showWait defaults to true and passes through SendOneRmbBuyInfo to SendHttp as its
            // fifth argument; the other requests here use the four-argument call.
            var custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            this.SendOneRmbBuyInfo(custom, showWait);
        }
        private void SendOneRmbBuyInfo(NetCustom custom,bool showWait = true)
        {
            CSGetCrowdFundingActivityInfo msgInfo = new CSGetCrowdFundingActivityInfo();
            NetManager.Instance.SendHttp(OpDefine.CSGetCrowdFundingActivityInfo, msgInfo, RecvOneRmbBuyInfo, custom, showWait);
        }
        private void RecvOneRmbBuyInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            var custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                var msg = (SCGetCrowdFundingActivityInfo)receiveData.GetPacketBody(OpDefine.SCGetCrowdFundingActivityInfo);
                // The CrowdFundingInfo is created once and reused; Init overwrites all seven of
                // its fields on each reply, so nothing from the previous reply survives.
                if (this.m_oneRmbBuyData == null)
                {
                    this.m_oneRmbBuyData = new CrowdFundingInfo();
                }
                this.m_oneRmbBuyData.Init(msg);
                // The callback gets null; callers read the result through OneRmbBuyData.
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

        /// <summary>
        /// 请求转盘随机奖励
        /// </summary>
        /// <param name="type"></param>
        /// <param name="index"></param>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void GetCrowdFundingRandGift(int type, int index, LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            this.SendGetCrowdFundingRandGift(type, index, custom);
        }
        /// <summary>
        /// type and index are sent as given.
        /// </summary>
        private void SendGetCrowdFundingRandGift(int type, int index, NetCustom custom)
        {
            var msgInfo = new CSGetCrowdFundingActivityReward();
            msgInfo.index = index;
            msgInfo.type = type;
            NetManager.Instance.SendHttp(OpDefine.CSGetCrowdFundingActivityReward, msgInfo, RecvRandGift, custom);
        }
        private void RecvRandGift(ReceivedPacket receiveData, bool bSuccess)
        {
            var custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                // The decoded reward is not read; the callback gets null and m_oneRmbBuyData is
                // not refreshed.
                var msg = (SCGetCrowdFundingActivityReward)receiveData.GetPacketBody(OpDefine.SCGetCrowdFundingActivityReward);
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
        /// <summary>
        /// 一元购活动数据
        /// </summary>
        public CrowdFundingInfo OneRmbBuyData
        {
            get
            {
                // Null until RecvOneRmbBuyInfo first succeeds, unless other code uses the setter.
                return m_oneRmbBuyData;
            }
            set
            {
                m_oneRmbBuyData = value;
            }
        }

        /// <summary>
        /// 福利活动数据
        /// </summary>
        public WelfareData WelfareData
        {
            get
            {
                // Set by WelfareResp; BtnWelfareResp does not touch it.
                return m_welfareData;
            }
            set
            {
                m_welfareData = value;
            }
        }

        /// <summary>
        /// Holds one crowd-funding activity as filled by Init, with lookups for payment items by id
        /// and item details by index.
        /// </summary>
        public class CrowdFundingInfo
        {
            public string m_activityId;
            public long m_startTime;
            public long m_endTime;
            public List<RewardRecord> m_rewardRecordList;
            public List<ItemDetail> m_itemDetailList;
            public List<PaymentItem> m_paymentList;
            public List<Reward> m_giftList;
            /// <summary>
            /// Item details and reward records become the reply's own lists, while payment items
            /// and gifts are rebuilt as new lists on every call.
            /// </summary>
            public void Init(SCGetCrowdFundingActivityInfo msg)
            {
                m_activityId = msg.activityId;
                m_startTime = msg.startTime;
                m_endTime = msg.endTime;
                m_itemDetailList = msg.itemList;
                m_rewardRecordList = msg.rewardList;
                m_paymentList = new List<PaymentItem>();
                // Each payment entry gets its own PaymentItem through InitData, kept in
                // paymentIdList order.
                foreach (var payment in msg.paymentIdList)
                {
                    var paymentItem = new PaymentItem();
                    paymentItem.InitData(payment);
                    this.m_paymentList.Add(paymentItem);
                }
                this.m_giftList = new List<Reward>();
                foreach (var chestItem in msg.chestList)
                {
                    // Each chest entry becomes a Reward from its classId, objId and number, in the
                    // reply's order.
                    var reward = new Reward(chestItem.classId, chestItem.objId, chestItem.number);
                    this.m_giftList.Add(reward);
                }
            }

            /// <summary>
            /// Linear search by Id using string ==, which compares content; returns the first
            /// match, or null when none matches or Init has not run.
            /// </summary>
            public PaymentItem GetPaymentItem(string id)
            {
                if (this.m_paymentList == null)
                {
                    return null;
                }
                foreach (var payment in this.m_paymentList)
                {
                    if (payment.Id == id)
                    {
                        return payment;
                    }
                }
                return null;
            }
            /// <summary>
            /// Returns the first detail whose index equals the argument, else null; it reads
            /// m_itemDetailList directly, so Init must have run first.
            /// </summary>
            public ItemDetail GetProductInfo(int index)
            {
                foreach (var p in this.m_itemDetailList)
                {
                    if (p.index == index)
                    {
                        return p;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// 兑换活动界面请求
        /// </summary>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void PropsExchangeReq(LogicDelegate callBack, object customData = null)
        {
            // The exchange info request carries no fields.
            CSGetExchangeActivityInfo sendMsg = new CSGetExchangeActivityInfo();

            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            NetManager.Instance.SendHttp(OpDefine.CSGetExchangeActivityInfo, sendMsg, PropsExchangeResp, custom);
        }

        /// <summary>
        /// 兑换活动界面返回
        /// </summary>
        /// <param name="receiveData"></param>
        /// <param name="bSuccess"></param>
        private void PropsExchangeResp(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            // The cache is rebuilt only when the request succeeded. The callback receives the
            // raw message rather than the cached PropsExchangeData.
            if (bSuccess)
            {
                SCGetExchangeActivityInfo recvMsg = (SCGetExchangeActivityInfo)receiveData.GetPacketBody(OpDefine.SCGetExchangeActivityInfo);
                m_propsExchangeData = new PropsExchangeData();
                m_propsExchangeData.InitData(recvMsg);
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, recvMsg, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 兑换活动界面领取请求
        /// </summary>
        /// <param name="index"></param>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void BtnPropsExchangeReq(int index, LogicDelegate callBack, object customData = null)
        {
            CSGetExchangeActivityReward sendMsg = new CSGetExchangeActivityReward();
            // index is chosen by the caller and sent unchanged.
            sendMsg.index = index;

            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            NetManager.Instance.SendHttp(OpDefine.CSGetExchangeActivityReward, sendMsg, BtnPropsExchangeResp, custom);
        }

        /// <summary>
        /// 兑换活动界面领取返回
        /// </summary>
        /// <param name="receiveData"></param>
        /// <param name="bSuccess"></param>
        private void BtnPropsExchangeResp(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            SCGetExchangeActivityReward recvMsg = (SCGetExchangeActivityReward)receiveData.GetPacketBody(OpDefine.SCGetExchangeActivityReward);
            // The body is decoded before bSuccess is checked; on success the callback gets that
            // raw message and m_propsExchangeData is not rebuilt.
            if (bSuccess)
            {
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, recvMsg, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 统计活动界面请求
        /// </summary>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void StatisticalActivitiesReq(LogicDelegate callBack, object customData = null)
        {
            // The count-activity info request carries no fields.
            CSGetCountActivityInfo sendMsg = new CSGetCountActivityInfo();

            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            NetManager.Instance.SendHttp(OpDefine.CSGetCountActivityInfo, sendMsg, StatisticalActivitiesResp, custom);
        }

        /// <summary>
        /// 统计活动界面返回
        /// </summary>
        /// <param name="receiveData"></param>
        /// <param name="bSuccess"></param>
        private void StatisticalActivitiesResp(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            // The cache is rebuilt only when the request succeeded. The callback receives the
            // raw message, not the StatisticalActivitiesData built from it.
            if (bSuccess)
            {
                SCGetCountActivityInfo recvMsg = (SCGetCountActivityInfo)receiveData.GetPacketBody(OpDefine.SCGetCountActivityInfo);
                m_statisticalActivitiesData = new StatisticalActivitiesData();
                m_statisticalActivitiesData.InitData(recvMsg);
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, recvMsg, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 统计活动界面领取请求
        /// </summary>
        /// <param name="index"></param>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void BtnStatisticalActivitiesReq(int index, LogicDelegate callBack, object customData = null)
        {
            CSGetCountActivityReward sendMsg = new CSGetCountActivityReward();
            // index is chosen by the caller and sent unchanged.
            sendMsg.index = index;

            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            NetManager.Instance.SendHttp(OpDefine.CSGetCountActivityReward, sendMsg, BtnStatisticalActivitiesResp, custom);
        }

        /// <summary>
        /// 统计活动界面领取返回
        /// </summary>
        /// <param name="receiveData"></param>
        /// <param name="bSuccess"></param>
        private void BtnStatisticalActivitiesResp(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            SCGetCountActivityReward recvMsg = (SCGetCountActivityReward)receiveData.GetPacketBody(OpDefine.SCGetCountActivityReward);
            // As with the other claim handlers, the decoded reply goes to the callback and the
            // cached StatisticalActivitiesData stays as it was.
            if (bSuccess)
            {
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, recvMsg, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 挂机活动
        /// </summary>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void GetOnHookActivityInfo(LogicDelegate callBack, object customData = null)
        {
            // The on-hook request carries no fields.
            CSGetOnHookMessage msgInfo = new CSGetOnHookMessage();
            var custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            NetManager.Instance.SendHttp(OpDefine.CSGetOnHookMessage, msgInfo, RecvGetOnHookActivityInfo, custom);
        }

        private void RecvGetOnHookActivityInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            var custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
            var msg = (SCGetOnHookMessage)receiveData.GetPacketBody(OpDefine.SCGetOnHookMessage);
                // Allocated only on the first success; after that, Init refreshes the same object.
                if (this.m_onHookActivityInfo == null)
                {
                    this.m_onHookActivityInfo = new OnHookActivityInfo();
                }
                this.m_onHookActivityInfo.Init(msg);
                 // The callback gets null; callers read the result through OnHookInfo.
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
		
        /// <summary>
        /// 福利活动
        /// </summary>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void WelfareReq(LogicDelegate callBack, object customData = null)
        {
            // The welfare info request carries no fields.
            CSGetWelfareActivityInfo sendMsg = new CSGetWelfareActivityInfo();

            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            NetManager.Instance.SendHttp(OpDefine.CSGetWelfareActivityInfo, sendMsg, WelfareResp, custom);
        }

        /// <summary>
        /// 福利活动界面返回
        /// </summary>
        /// <param name="receiveData"></param>
        /// <param name="bSuccess"></param>
        private void WelfareResp(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            // The cache is rebuilt only when the request succeeded. The callback receives the
            // raw message, not the WelfareData wrapper.
            if (bSuccess)
            {
                SCGetWelfareActivityInfo recvMsg = (SCGetWelfareActivityInfo)receiveData.GetPacketBody(OpDefine.SCGetWelfareActivityInfo);
                // WelfareData is built through its constructor from the reply, where the other
                // caches use a parameterless constructor followed by InitData.
                m_welfareData = new WelfareData(recvMsg);
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, recvMsg, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 福利活动界面领取请求
        /// </summary>
        /// <param name="index"></param>
        /// <param name="callBack"></param>
        /// <param name="customData"></param>
        public void BtnWelfareReq(int index, LogicDelegate callBack, object customData = null)
        {
            CSGetWelfareActivityReward sendMsg = new CSGetWelfareActivityReward();
            // index is chosen by the caller and sent unchanged.
            sendMsg.index = index;

            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            NetManager.Instance.SendHttp(OpDefine.CSGetWelfareActivityReward, sendMsg, BtnWelfareResp, custom);
        }

        /// <summary>
        /// 福利活动界面领取返回
        /// </summary>
        /// <param name="receiveData"></param>
        /// <param name="bSuccess"></param>
        private void BtnWelfareResp(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            SCGetWelfareActivityReward recvMsg = (SCGetWelfareActivityReward)receiveData.GetPacketBody(OpDefine.SCGetWelfareActivityReward);
            // The callback gets only the reply's itemList, not the whole message, and
            // m_welfareData is not rebuilt.
            if (bSuccess)
            {
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, recvMsg.itemList, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// Oppo Vip领取
        /// </summary>
        /// <param name="oppovipLevel">玩家要领取的OPPO VIP的等级</param>
        public static void SendOppoVipGet(int oppovipLevel) {
            // Static and fire-and-forget: no NetCustom and a null handler are passed, so nothing
            // in this class reads the reply or reports success or failure to a caller.
            var opgovipget = new CSCheckOppoVipReward();
            // The level is sent exactly as given.
            opgovipget.OppoVipLevel = oppovipLevel;
            NetManager.Instance.SendHttp(OpDefine.CSCheckOppoVipReward, opgovipget, null);
        }

        // 每日充值数据
        public class DailyChargeInfo
        {
            /// <summary>
            /// ReceiveHttpDailyCharge overwrites every field of this class, so these defaults are
            /// seen only on objects built elsewhere.
            /// </summary>
            public long endTime = 0;
            public int goalDay = 0;
            public int status = 0;
            public int finalstatus = 0;
            public int needRecharge = 2;
            public int todayRecharge = 3;
            public List<SingleObject> objList = new List<SingleObject>();
            public List<SingleObject> finalObjList = new List<SingleObject>();
            public string photo = string.Empty;
        }

        // 限时神将抽卡数据
        public class LuckDrawInfo
        {
            /// <summary>
            /// Filled whole by ReceiveHttpOpenLuckDraw and only in part by the rank refresh and
            /// lottery handlers, so which fields are meaningful depends on which handler built the
            /// object.
            /// </summary>
            public long endTime = 0;
            public bool isfree = false;
            public int oneCost = 0;
            public int tenCost = 0;
            /// <summary>
            /// Objects whose score and rank are not copied keep these defaults, as happens when the
            /// rank refresh decodes a null body.
            /// </summary>
            public int myScore = 2;
            public int myRank = 3;
            public List<SingleObject> itemsList = new List<SingleObject>();
            public List<PB.LimitHeroScoreRank> ranksList = new List<PB.LimitHeroScoreRank>();
            /// <summary>
            /// Filled only by ReceiveHttpGetItems.
            /// </summary>
            public List<int> itemIndexList = new List<int>();
        }

        // 限时神将积分排行榜奖励
        public class LuckDrawPointsRankReward
        {
            /// <summary>
            /// Both lists are filled by ReceiveHttpRankPointsReward from the reply's rankItems and
            /// scoreItems.
            /// </summary>
            public List<PB.LimitHeroRankReward> ranksList = new List<PB.LimitHeroRankReward>();
            public List<PB.LimitHeroScoreBox> pointsList = new List<PB.LimitHeroScoreBox>();
        }

        // 挂机活动数据
        public class OnHookActivityInfo
        {
            /// <summary>
            /// Copied from the reply's currentGold, while m_limitGold comes from limitGold.
            /// </summary>
            public int m_leftGold;
            public int m_limitGold;
            public List<Reward> m_dropLists;
            public List<RewardRecord> m_rewardRecordList;

            /// <summary>
            /// Refreshes this object in place from one reply: the drop list is kept and refilled,
            /// the record list is replaced, and the gold values are overwritten.
            /// </summary>
            public void Init(SCGetOnHookMessage msg)
            {
                if (this.m_dropLists == null)
                {
                    this.m_dropLists = new List<Reward>();
                }
                // Clearing empties the old list object itself, which after an earlier Init is the
                // previous reply's rewardsLog; the field is then pointed at the new reply's list.
                if (this.m_rewardRecordList != null)
                {
                    this.m_rewardRecordList.Clear();
                }
                // The drop list is emptied before refilling, so repeated Init calls never
                // accumulate drops.
                this.m_dropLists.Clear();
                m_leftGold = msg.currentGold;
                m_limitGold = msg.limitGold;
                // The field now refers to the reply's list itself rather than a copy built here.
                m_rewardRecordList = msg.rewardsLog;
                foreach (var item in msg.itemsShow)
                {
                    // Each shown item becomes a Reward from its classId, objId and number.
                    var reward = new Reward(item.classId, item.objId, item.number);
                    this.m_dropLists.Add(reward);
                }
                // Sorted ascending by ObjId, so drops shown as 305, 12, 88 end up in the order 12,
                // 88, 305 whatever order the server sent them in.
                this.m_dropLists.Sort((x, y) => x.ObjId.CompareTo(y.ObjId));
            }
        }
    }
}

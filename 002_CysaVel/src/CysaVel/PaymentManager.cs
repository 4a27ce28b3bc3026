/*
 * Drives in-app payment: it fetches and caches the server's payment catalogue, card-payment tiers
 * and audit flag, asks the server for an order id, and hands the order to the platform SDK. It
 * then polls the server on a growing delay until the order reports success or a blacklisted card,
 * or until it runs out of checks. Order creation and polling both use the editor request variants
 * whenever PlatformSDK.IsDefaultPlatform is true. Orders being polled live in m_checkOrders keyed
 * by order id, and each poll is one timer from m_arrDuration followed by one check request. A
 * confirmed payment re-fetches the catalogue, which fires the info-update listeners, including the
 * icon refresh registered in Init.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel.UI;
using CysaVel.PB;
namespace CysaVel {
	public class PaymentManager
	{
		private static PaymentManager m_instance;
		
		/// <summary>
		/// Creates the single manager on first use. m_instance is assigned before Init runs, so
		/// anything Init reaches that reads Instance again gets this same object instead of
		/// building a second one.
		/// </summary>
		public static PaymentManager Instance
		{
			get
			{
				if (m_instance == null)
				{
					m_instance = new PaymentManager();
					m_instance.Init();
				}
				return m_instance;
			}
		}
		
		/// <summary>
		/// Detaches the listeners added in Init and drops the instance. The next Instance access
		/// builds a fresh manager with no cached payment info and an empty m_checkOrders.
		/// </summary>
		public static void Release()
		{
			if (m_instance!=null)
			{
				m_instance.Destory();
			}
			m_instance = null;
		}
		
		private void Init()
		{
			// Both a payment-info refresh and a VIP gift purchase re-run UpdateIconUpdate, so the
			// icon and VIP red dot follow either change. Destory must remove these same two
			// handlers.
			RegisterPaymentInfoUpdate(UpdateIconUpdate);
			VipManager.Instance.RegisterBuyVipGift(UpdateIconUpdate);
		}
		
		private void Destory()
		{
			UnRegisterPaymentInfoUpdate(UpdateIconUpdate);
			VipManager.Instance.UnRegisterBuyVipGift(UpdateIconUpdate);
		}
		
		/// <summary>
		/// Candidate icons in priority order. GetShowIconEnum walks them by their int value and
		/// returns the first whose offer is still open, so reordering members changes which icon
		/// wins. None ends the walk, and Count only bounds the loop.
		/// </summary>
		public enum IconEnum
		{
			FirstRecharge,
			MonthCard1,
			MonthCard2,
			HeroStarVip,
			ZhaoMuHero,
			Yangmiao_1,
			Yangmiao_2,
			GrowthPlan,
			None,
			Count,
		}

		/// <summary>
		/// Null until the first successful payment-info reply; each reply replaces it. It is read
		/// through CurPaymenInfo by AddOrder, DoPay, OnOrderSuc and GetShowIconEnum.
		/// </summary>
		private PaymentInfo m_paymentInfo;
		/// <summary>
		/// Broadcast after each successful payment-info reply; Init subscribes UpdateIconUpdate
		/// here.
		/// </summary>
		private Void_Void m_paymentInfoUpdate;
		/// <summary>
		/// Fired at the end of OnOrderSuc, after the order has been removed and the catalogue
		/// re-requested.
		/// </summary>
		private Void_Void m_paySucCallBack;
		public bool IsAuditState
		{
			get
			{
				return m_isAudit;
			}
		}

		public PaymentInfo CurPaymenInfo
		{
			get
			{
				return m_paymentInfo;
			}
		}

		public ThirdPayInfo CurThirdPayInfo
		{
			get
			{
				return m_thridPaymentInfo;
			}
		}
		
		public void RegisterPaymentInfoUpdate(Void_Void callBack)
		{
			m_paymentInfoUpdate += callBack;
		}
		
		public void UnRegisterPaymentInfoUpdate(Void_Void callBack)
		{
			m_paymentInfoUpdate -= callBack;
		}

		public void RegisterPaymentSuc(Void_Void callBack)
		{
			m_paySucCallBack += callBack;
		}
		
		public void UnRegisterPaymentSuc(Void_Void callBack)
		{
			m_paySucCallBack -= callBack;
		}
		
		public void GetPaymentInfo(LogicDelegate callBack, object customData = null)
		{
			// The callback and custom data travel with the request inside NetCustom and come back
			// on the reply. Passing null for callBack, as OnOrderSuc does, still refreshes the
			// cache and fires the update listeners.
			NetCustom customNetData = new NetCustom();
			customNetData.customDelegate = callBack;
			customNetData.customObj = customData;
			SendHttpGetPaymentInfo(customNetData);
		}

		/// <summary>
		/// 支付
		/// </summary>
		/// <param name="paymentId">Payment identifier.</param>
		public void Pay(string paymentId, string pushPayRewardId = "")
		{
			// On the default platform the editor order request is used, and the order is later
			// polled without calling the SDK. Elsewhere the normal request leads to the SDK
			// payment call. pushPayRewardId is forwarded unchanged and is empty when not given.
			if (PlatformSDK.Instance.IsDefaultPlatform)
				SendHttpGenerateOrderEditor(paymentId, pushPayRewardId);
			else
				SendHttpGenerateOrder(paymentId, pushPayRewardId);
		}


		public void PayByPointCard(string payType)
		{
			// A point-card payment creates no server order here: the SDK gets an empty
			// PaymentItem, an empty order and an empty notice URL, with only the card type. A null
			// payType only logs.
			if(payType != null)
			{
				LogFact.Inst().LogMsg("开始越南点卡支付");
				PlatformSDK.Instance.Pay(new PaymentItem(),string.Empty,string.Empty,payType);
				return;
			}
			LogFact.Inst().LogMsg("pay by point card not legal way");
		}

		private void SendHttpGetPaymentInfo(NetCustom custom)
		{
			CSGetPaymentInfo data = new CSGetPaymentInfo();
			data.platformId = PlatformSDK.Instance.PlatformId;
			NetManager.Instance.SendHttp(OpDefine.CSGetPaymentInfo, data, OnSendHttpGetPaymentInfo,custom);
		}

		private void OnSendHttpGetPaymentInfo(ReceivedPacket receiveData, bool bSuccess)
		{
			NetCustom custom = receiveData.userCustomData as NetCustom;
			if (bSuccess)
			{
				SCGetPaymentInfo msg = (SCGetPaymentInfo)receiveData.GetPacketBody(OpDefine.SCGetPaymentInfo);
				// The catalogue, the third-party tiers and the audit flag are all rebuilt from
				// this one message. The caller's delegate receives result 0 and the new
				// PaymentInfo before the broadcast listeners run.
				m_paymentInfo = new PaymentInfo();
				m_paymentInfo.InitData(msg);
				m_thridPaymentInfo = new ThirdPayInfo();
				m_thridPaymentInfo.InitData(msg);
				m_isAudit = msg.tiShen;
				if (custom.customDelegate!=null)
				{
					(custom.customDelegate as LogicDelegate)(0,m_paymentInfo,custom.customObj);
				}
				if (m_paymentInfoUpdate != null)
				{
					m_paymentInfoUpdate();
				}
			}
			else
			{
				// On failure the cached info is left as it was, and the error is handled with the
				// caller's NetCustom.
				LogicCommon.HandleNetError(receiveData, custom);
			}
		}

		private void SendHttpGenerateOrder(string paymentId, string pushPayRewardId)
		{
			CSGenerateOrder data = new CSGenerateOrder();
			data.paymentId = paymentId;
			data.platformId = PlatformSDK.Instance.PlatformId;
			data.deviceInfo = DeviceInfo.GenerateDeviceInfo();
			data.pushPayRewardId = pushPayRewardId;
			// paymentId rides along as user data so the reply can look up the catalogue item for
			// the new order.
			NetManager.Instance.SendHttp(OpDefine.CSGenerateOrder, data, OnSendHttpGenerateOrder, paymentId);
		}
		
		private void OnSendHttpGenerateOrder(ReceivedPacket receiveData, bool bSuccess)
		{
			string paymentId = receiveData.userCustomData as string;
			if (bSuccess)
			{
				SCGenerateOrder msg = (SCGenerateOrder)receiveData.GetPacketBody(OpDefine.SCGenerateOrder);
				string order = msg.orderId;
				string payNoticeUrl = msg.payNoticeUrl;
				// Only a successful reply continues the purchase; a failed order request ends here
				// with nothing stored.
				AddOrder(order, paymentId, payNoticeUrl);
			}
		}

		private void SendHttpGenerateOrderEditor(string paymentId, string pushPayRewardId)
		{
			CSGenerateOrderEditor data = new CSGenerateOrderEditor();
			data.paymentId = paymentId;
			data.platformId = PlatformSDK.Instance.PlatformId;
			data.deviceInfo = DeviceInfo.GenerateDeviceInfo();
			data.pushPayRewardId = pushPayRewardId;
			NetManager.Instance.SendHttp(OpDefine.CSGenerateOrderEditor, data, OnSendHttpGenerateOrderEditor, paymentId);
		}
		
		/// <summary>
		/// Editor counterpart of OnSendHttpGenerateOrder. Both feed AddOrder, where the platform
		/// check decides whether the SDK is called.
		/// </summary>
		private void OnSendHttpGenerateOrderEditor(ReceivedPacket receiveData, bool bSuccess)
		{
			string paymentId = receiveData.userCustomData as string;
			if (bSuccess)
			{
				SCGenerateOrderEditor msg = (SCGenerateOrderEditor)receiveData.GetPacketBody(OpDefine.SCGenerateOrderEditor);
				string order = msg.orderId;
				string payNoticeUrl = msg.payNoticeUrl;
				AddOrder(order, paymentId, payNoticeUrl);
			}
		}

		private void SendHttpCheckOrder(CheckOrderInfo orderInfo)
		{
			LogFact.Inst().LogMsg("Check Order:" + orderInfo.OrderId + " paymentId:" + orderInfo.PaymentId + " count:" + orderInfo.CheckCount);
			CSCheckOrder data = new CSCheckOrder();
			data.orderId = orderInfo.OrderId;
			data.payInfo = orderInfo.ToPBSuperSDKPayInfo();
			// The full SDK pay record is sent with the order id. The CheckOrderInfo itself travels
			// as user data, so the reply advances the same object's count.
			NetManager.Instance.SendHttp(OpDefine.CSCheckOrder, data, OnSendHttpCheckOrder, orderInfo,false,false);
		}
		
		private void OnSendHttpCheckOrder(ReceivedPacket receiveData, bool bSuccess)
		{
			CheckOrderInfo orderInfo = receiveData.userCustomData as CheckOrderInfo;
			// The count rises on every reply, successful or not. It both indexes the next delay in
			// m_arrDuration and caps the number of polls.
			orderInfo.AddCheckCount();
			// A failed HTTP check schedules the next poll on the same delay schedule.
			if (bSuccess)
			{
				SCCheckOrder msg = (SCCheckOrder)receiveData.GetPacketBody(OpDefine.SCCheckOrder);
				string payStatus = msg.payStatus;
				// Only PAY_STATUS_SUCCESS and PAY_STATUS_BLACK end polling; any other status falls
				// through to the next scheduled check.
				if (payStatus.CompareTo("PAY_STATUS_SUCCESS") == 0)
				{
					OnOrderSuc(orderInfo);
				}
				else if (payStatus.CompareTo("PAY_STATUS_BLACK") == 0)
				{
					OnOrderBlackCard(orderInfo);
				}
				else 
				{
					OnOrderNotSuc(orderInfo);
				}
			}
			else
			{
				OnOrderNotSuc(orderInfo);
			}
		}

		private void SendHttpCheckOrderEditor(CheckOrderInfo orderInfo)
		{
			LogFact.Inst().LogMsg("Check Order:" + orderInfo.OrderId + " paymentId:" + orderInfo.PaymentId + " count:" + orderInfo.CheckCount);
			CSCheckOrderEditor data = new CSCheckOrderEditor();
			data.orderId = orderInfo.OrderId;
			data.payInfo = orderInfo.ToPBSuperSDKPayInfo();
			NetManager.Instance.SendHttp(OpDefine.CSCheckOrderEditor, data, OnSendHttpCheckOrderEditor, orderInfo,false,false);
		}
		
		private void OnSendHttpCheckOrderEditor(ReceivedPacket receiveData, bool bSuccess)
		{
			CheckOrderInfo orderInfo = receiveData.userCustomData as CheckOrderInfo;
			orderInfo.AddCheckCount();
			if (bSuccess)
			{
				SCCheckOrderEditor msg = (SCCheckOrderEditor)receiveData.GetPacketBody(OpDefine.SCCheckOrderEditor);
				string payStatus = msg.payStatus;
				// Here any status beginning with PAY_STATUS_SUCCESS counts as success, whereas
				// OnSendHttpCheckOrder needs the whole string to compare equal.
				if (payStatus.StartsWith("PAY_STATUS_SUCCESS"))
				{
					OnOrderSuc(orderInfo);
				}
				else if (payStatus.CompareTo("PAY_STATUS_BLACK") == 0)
				{
					OnOrderBlackCard(orderInfo);
				}
				else 
				{
					OnOrderNotSuc(orderInfo);
				}
			}
			else
			{
				OnOrderNotSuc(orderInfo);
			}
		}

		public void SendMsgRefreshPlayerMoney()
		{
			CSRefreshEconomy msg = new CSRefreshEconomy();
			// Goes over the main socket rather than HTTP, sends an empty request and passes no
			// reply handler.
			MainSocketController.Instance.Send(OpDefine.CSRefreshEconomy, msg, -1, null, false, false);
		}

		/// <summary>
		/// Per-order polling state: the SDK pay record, whose order id is the key in m_checkOrders,
		/// plus how many checks have been answered.
		/// </summary>
		private class CheckOrderInfo
		{
			private supersdkUnity.SuperSDKPayInfo m_superSdkPayInfo;
			
			private int m_checkCount;		// 检测次数

			public CheckOrderInfo(supersdkUnity.SuperSDKPayInfo payInfo)
			{
				m_superSdkPayInfo = payInfo;
				m_checkCount = 0;
			}

			public string OrderId
			{
				get
				{
					return m_superSdkPayInfo.getOrderId();
				}
			}

			public string PaymentId
			{
				get
				{
					return m_superSdkPayInfo.getProductId();
				}
			}

			public int CheckCount
			{
				get
				{
					return m_checkCount;
				}
			}

			public supersdkUnity.SuperSDKPayInfo SuperSdkPayInfo
			{
				get
				{
					return m_superSdkPayInfo;
				}
			}

			public void AddCheckCount()
			{
				++m_checkCount;
			}
			
			public SuperSDKPayInfo ToPBSuperSDKPayInfo()
			{
				// Both pay_amount and order_amount take the order amount, currency_type is always
				// RMB, and sign and sdk_order_id are sent empty. On the default platform the
				// record holds only order_id and product_id, as set in AddOrder.
				SuperSDKPayInfo payInfo = new SuperSDKPayInfo();
				payInfo.pay_amount = m_superSdkPayInfo.getOrderAmount();
				payInfo.server_id = m_superSdkPayInfo.getServerId();
				payInfo.role_id = m_superSdkPayInfo.getRoleId();
				payInfo.product_id = m_superSdkPayInfo.getProductId();
				payInfo.product_name = m_superSdkPayInfo.getProductName();
				payInfo.pay_time = m_superSdkPayInfo.getPayTime();
				payInfo.order_id = m_superSdkPayInfo.getOrderId();
				payInfo.role_grade = m_superSdkPayInfo.getRoleGrade();
				payInfo.channel_id = m_superSdkPayInfo.getAppChannelId();
				payInfo.pay_status = m_superSdkPayInfo.getPayStatus();
				payInfo.sign = string.Empty;
				payInfo.supersdk_uid = m_superSdkPayInfo.getSuperSDKUid();
				payInfo.order_amount = m_superSdkPayInfo.getOrderAmount();
				payInfo.product_count = m_superSdkPayInfo.getProductCount();
				payInfo.game_uid = m_superSdkPayInfo.getGameUid();
				payInfo.app_data = m_superSdkPayInfo.getAppData();
				payInfo.currency_type = "RMB";
				payInfo.app_id = m_superSdkPayInfo.getAppId();
				payInfo.sdk_order_id = string.Empty;
				payInfo.role_name = m_superSdkPayInfo.getRoleName();
				payInfo.role_balance = m_superSdkPayInfo.getRoleBalance();	
				return payInfo;
			}
		}

		/// <summary>
		/// Orders under polling, keyed by order id. Entries are added only by CheckOrder and
		/// removed on success or on a blacklisted card.
		/// </summary>
		private Dictionary<string,CheckOrderInfo> m_checkOrders= new Dictionary<string, CheckOrderInfo>();

		/// <summary>
		/// Delay in seconds before each check, indexed by CheckCount: the first check fires at once
		/// and the second after 0.5 s. With 15 entries an order gets at most 15 checks, spread over
		/// 921.5 s of summed timer delay. The next DoCheckOrder then sees CheckCount 15 and stops.
		/// </summary>
		private float[] m_arrDuration = new float[] { 0f, 0.5f, 1f, 5f, 5f, 10f, 15f, 15f, 30f, 60f, 60f, 120f, 120f, 240f, 240f };
		
		/// <summary>
		/// 生成订单后存订单信息，然后掉平台支付接口
		/// </summary>
		/// <param name="order">Order.</param>
		/// <param name="paymentId">Payment identifier.</param>
		private void AddOrder(string order, string paymentId, string payNoticeUrl)
		{
			// This only sees orders already being polled. On a non-default platform an order
			// enters m_checkOrders only once CheckOrder runs for it.
			if (!m_checkOrders.ContainsKey(order))
			{
				if (PlatformSDK.Instance.IsDefaultPlatform)
				{
					// No SDK payment here: a pay record holding just order_id and product_id is
					// built and polled directly, so the server's check decides the outcome.
					supersdkUnity.SuperSDKAResData resData = new supersdkUnity.SuperSDKAResData(
						);
					resData.data.Add("order_id", order);
					resData.data.Add("product_id", paymentId);
					supersdkUnity.SuperSDKPayInfo payInfo = new supersdkUnity.SuperSDKPayInfo(resData);
					CheckOrder(payInfo);
				}
				else
				{
					PaymentItem paymentItem = CurPaymenInfo.GetItem(paymentId);
					// The create-order report goes to the SDK before the payment call.
					PlatformSDK.Instance.SubmitData_CreateOrder(order, paymentItem);
					DoPay(order, paymentId, payNoticeUrl);
				}
			}
			else
			{
				LogFact.Inst().LogError("The Same Payment Order Is Exit:" + order);
			}
		}
		
		private void DoPay(string order, string paymentId, string payNoticeUrl)
		{
			// Looks the item up again and opens the SDK payment only if the catalogue has it;
			// otherwise it only logs.
			PaymentItem paymentItem = CurPaymenInfo.GetItem(paymentId);
			if (paymentItem != null)
			{
				PlatformSDK.Instance.Pay(paymentItem, order, payNoticeUrl);
			}
			else
			{
				LogFact.Inst().LogError("Can't Find The paymentItem:" + paymentId);
			}
		}
		
		private CheckOrderInfo GetOrder(string orderId)
		{
			// Returns null for an id not in m_checkOrders, such as one already removed.
			if (m_checkOrders.ContainsKey(orderId))
			{
				return m_checkOrders[orderId];
			}
			return null;
		}

		/// <summary>
		/// 支付成功后服务器返回标识，存断点，开始检测订单
		/// </summary>
		/// <param name="payInfo">Pay info.</param>
		public void CheckOrder(supersdkUnity.SuperSDKPayInfo payInfo)
		{
			// A call for an order id already under polling is ignored, so each order has only one
			// timer chain.
			CheckOrderInfo orderInfo = new CheckOrderInfo(payInfo);
			if (!m_checkOrders.ContainsKey(orderInfo.OrderId))
			{
				m_checkOrders.Add(orderInfo.OrderId, orderInfo);
				
				DoCheckOrder(orderInfo);
			}
		}

		public void FailOrder(supersdkUnity.SuperSDKPayInfo payInfo)
		{
			// Reached from DoCheckOrder once all delays are used; it only logs the order id.
			LogFact.Inst().LogMsg("FailOrder:" + payInfo.getOrderId());
		}

		/// <summary>
		/// 支付订单失败则删除，HTTP支付成功或者计时器超时标记
		/// </summary>
		/// <param name="orderId">Order identifier.</param>
		private void RemoveOrder(string orderId)
		{
			m_checkOrders.Remove(orderId);
		}
		
		/// <summary>
		/// 检测订单开始计时
		/// </summary>
		/// <param name="info">Info.</param>
		private void DoCheckOrder(CheckOrderInfo info)
		{
			// Once every delay in m_arrDuration has been used, polling for this order ends here.
			if (info.CheckCount >= m_arrDuration.Length)
			{
				FailOrder(info.SuperSdkPayInfo);
				return;
			}
			// The timer takes milliseconds, so 0.5 s becomes 500. The order id is attached as user
			// data so OnTimeDelayEnd can fetch the entry from m_checkOrders.
			int iTimer = TimerFactory.GetInstance().CreateAndStart((int)(m_arrDuration[info.CheckCount]*1000),OnTimeDelayEnd);
			TimerFactory.GetInstance().SetUserData(iTimer,info.OrderId);
		}
		
		/// <summary>
		/// 发HTTP检测订单
		/// </summary>
		/// <param name="orderId">Order identifier.</param>
		private void OnTimeDelayEnd(string orderId)
		{
			CheckOrderInfo orderInfo = GetOrder(orderId);
			// The check variant follows IsDefaultPlatform, matching the request that created the
			// order.
			if (PlatformSDK.Instance.IsDefaultPlatform)
				SendHttpCheckOrderEditor(orderInfo);
			else
				SendHttpCheckOrder(orderInfo);
		}
	

		private void OnOrderSuc(CheckOrderInfo orderInfo)
		{
			string paymentName = string.Empty;
			// The name comes from the catalogue or, failing that, from
			// ActivityManager.OneRmbBuyData. If neither has the item, the popup shows an empty
			// name and no SDK pay report is sent.
			PaymentItem paymentItem = CurPaymenInfo.GetItem(orderInfo.PaymentId);
			if (paymentItem != null)
			{
				paymentName = paymentItem.Name;
			}
			else
			{
				ActivityManager.CrowdFundingInfo oneRmbInfo = ActivityManager.Instance.OneRmbBuyData;
				if (oneRmbInfo != null)
				{
					paymentItem = oneRmbInfo.GetPaymentItem(orderInfo.PaymentId);
					if (paymentItem != null)
					{
						paymentName = paymentItem.Name;
					}
				}
			}
			string tipsString = LanguageManager.Instance.GetText("payment","paysuc");
			BoxManager.intance.CreatPopMsgBox(string.Format(tipsString,paymentName));
			if (paymentItem != null)
			{
				PlatformSDK.Instance.SubmitData_Pay(orderInfo.OrderId, paymentItem);
			}
			// Re-fetching with no callback refreshes the catalogue and icons. The order is removed
			// before the success listeners run, so they see it gone.
			GetPaymentInfo(null, null);
			RemoveOrder(orderInfo.OrderId);
			GetChannelTile();
			if (m_paySucCallBack != null)
				m_paySucCallBack();
		}

		private void OnOrderBlackCard(CheckOrderInfo orderInfo)
		{
			// A blacklisted card ends polling like a success, but skips the SDK report, the
			// channel-title call and the success listeners.
			string tipsString = LanguageManager.Instance.GetText("payment","payblack");
			BoxManager.intance.CreatPopMsgBox(tipsString);
			GetPaymentInfo(null, null);
			RemoveOrder(orderInfo.OrderId);
		}

		private void OnOrderNotSuc(CheckOrderInfo orderInfo)
		{
			// This schedules the next check rather than failing the order; DoCheckOrder ends the
			// chain when the delays run out.
			DoCheckOrder(orderInfo);
		}

		/// <summary>
		/// Built from the same reply as m_paymentInfo; null before the first one.
		/// </summary>
		private ThirdPayInfo m_thridPaymentInfo;
		/// <summary>
		/// 是否是审核状态，true为审核状态
		/// </summary>
		private bool m_isAudit;
		
		private Void_Void m_iconUpdate_callBack;
		
		public void RegisterIconUpdate(Void_Void callBack)
		{
			m_iconUpdate_callBack += callBack;
		}
		
		public void UnRegisterIconUpdate(Void_Void callBack)
		{
			m_iconUpdate_callBack -= callBack;
		}
		
		public void UpdateIconUpdate()
		{
			// Runs on every payment-info reply and VIP gift purchase: the icon listeners run
			// first, then the VIP red dot is updated.
			if (m_iconUpdate_callBack != null)
			{
				m_iconUpdate_callBack();
			}
			TipRedManager.Instance.DoUpdateVipTipRed();
		}
		
		public IconEnum GetShowIconEnum()
		{
			// The fixed gift type numbers passed to GetVipGiftId select which VIP gift each icon
			// checks. Month cards compare the player's state string with "canBuy", and GrowthPlan
			// shows while the catalogue still holds a growth-plan item. Example: with the type-1
			// gift already bought and MonthCard1Active equal to "canBuy", the loop returns
			// MonthCard1.
			for (int i=0; i<(int)IconEnum.Count; ++i)
			{
				IconEnum iconEnum = (IconEnum)i;
				switch (iconEnum)
				{
				case IconEnum.FirstRecharge:
				{
					int giftType = 1;
					int vipId = VipManager.Instance.GetVipGiftId(giftType);
					if (!VipManager.Instance.IsHaveBuyVipGift(vipId))
					{
						return iconEnum;
					}
					break;
				}
				case IconEnum.MonthCard1:
					{
					if (UserManager.Instance.CurPlayer.MouthCard1Active == "canBuy")
					{
						return iconEnum;
					}
						break;
					}
				case IconEnum.MonthCard2:
					{
					if (UserManager.Instance.CurPlayer.MouthCard2Active == "canBuy")
					{
						return iconEnum;
					}
						break;
					}
				case IconEnum.HeroStarVip:
				{
					int giftType = 4;
					int vipId = VipManager.Instance.GetVipGiftId(giftType);
					if (!VipManager.Instance.IsHaveBuyVipGift(vipId))
					{
						return iconEnum;
					}
					break;
				}
				case IconEnum.ZhaoMuHero:
				{
					int giftType = 5;
					int vipId = VipManager.Instance.GetVipGiftId(giftType);
					if (!VipManager.Instance.IsHaveBuyVipGift(vipId))
					{
						return iconEnum;
					}
					break;
				}
				case IconEnum.Yangmiao_1:
				{
					int giftType = 7;
					int vipId = VipManager.Instance.GetVipGiftId(giftType);
					if (!VipManager.Instance.IsHaveBuyVipGift(vipId))
					{
						return iconEnum;
					}
					break;
				}
				case IconEnum.Yangmiao_2:
				{
					int giftType = 10;
					int vipId = VipManager.Instance.GetVipGiftId(giftType);
					if (!VipManager.Instance.IsHaveBuyVipGift(vipId))
					{
						return iconEnum;
					}
					break;
				}
				
				case IconEnum.GrowthPlan:
					if (CurPaymenInfo.IsContain(PaymentItem.TypeEnum.GrowthPlan))
					{
						return iconEnum;
					}
					break;
				// Reaching None returns it, so Count is never treated as an icon.
				case IconEnum.None:
				{
					return IconEnum.None;
				}
				default:break;
				}
			}
			return IconEnum.None;
		}

		private void GetChannelTile()
		{
			ChannelTitleManager.Instance.GetPlayerType();
		}

		/// <summary>
		/// 获取新限时礼包信息
		/// </summary>
		/// <param name="callBack"></param>
		/// <param name="customData"></param>
		public void GetGiftPaymentInfo(LogicDelegate callBack, object customData)
		{
			// Unlike GetPaymentInfo, nothing is cached: the raw SCGetPaymentWindowInfo reply is
			// handed straight to the callback.
			NetCustom customNetData = new NetCustom();
			customNetData.customDelegate = callBack;
			customNetData.customObj = customData;
			SendHttpGetGiftPaymentInfo(customNetData);
		}

		/// <summary>
		/// 发送获取限时礼包信息
		/// </summary>
		/// <param name="custom"></param>
		private void SendHttpGetGiftPaymentInfo(NetCustom custom)
		{
			CSGetPaymentWindowInfo data = new CSGetPaymentWindowInfo();
			// The platform id is sent in the channelId field.
			data.channelId = PlatformSDK.Instance.PlatformId;
			NetManager.Instance.SendHttp(OpDefine.CSGetPaymentWindowInfo, data, OnSendHttpGetGiftPaymentInfo,custom);
		}

		/// <summary>
		/// 返回限时礼包信息
		/// </summary>
		/// <param name="receiveData"></param>
		/// <param name="bSuccess"></param>
		private void OnSendHttpGetGiftPaymentInfo(ReceivedPacket receiveData, bool bSuccess)
		{
			NetCustom custom = receiveData.userCustomData as NetCustom;
			if (bSuccess)
			{
				SCGetPaymentWindowInfo msg = (SCGetPaymentWindowInfo)receiveData.GetPacketBody(OpDefine.SCGetPaymentWindowInfo);
				if (custom.customDelegate != null)
				{
					(custom.customDelegate as LogicDelegate)(0, msg, custom.customObj);
				}
			}
			else
			{
				LogicCommon.HandleNetError(receiveData, custom);
			}
		}

		/// <summary>
		/// 设置当日不再显示
		/// </summary>
		/// <param name="giftType"></param>
		/// <param name="check"></param>
		/// <param name="callBack"></param>
		/// <param name="customData"></param>
		public void SetTodayNotShow(int giftType, bool check, LogicDelegate callBack, object customData)
		{
			NetCustom customNetData = new NetCustom();
			customNetData.customDelegate = callBack;
			customNetData.customObj = customData;

			// check is sent as the checked flag for this gift type. On success the callback gets
			// result 0 and null data.
			CSPaymentWindowCheckBox data = new CSPaymentWindowCheckBox();
			data.giftType = giftType;
			data.@checked = check;
			LogFact.Inst().LogError("giftType: " + giftType + ", " + check);
			NetManager.Instance.SendHttp(OpDefine.CSPaymentWindowCheckBox, data, OnSetTodayNotShowCallback, customNetData);
		}

		/// <summary>
		///  设置当日不显示回调
		/// </summary>
		/// <param name="receiveData"></param>
		/// <param name="bSuccess"></param>
		private void OnSetTodayNotShowCallback(ReceivedPacket receiveData, bool bSuccess)
		{
			NetCustom custom = receiveData.userCustomData as NetCustom;
			if (bSuccess)
			{
				if (custom.customDelegate != null)
				{
					(custom.customDelegate as LogicDelegate)(0, null, custom.customObj);
				}
			}
			else
			{
				LogicCommon.HandleNetError(receiveData, custom);
			}
		}
	}
}

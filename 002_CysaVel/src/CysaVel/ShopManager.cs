/*
 * Client-side shop logic kept in one lazily created instance that sends shop requests to the
 * server and caches what comes back. Each public request method packs the caller's callback and
 * custom object into a NetCustom and passes it to a SendHttp method. That method builds a protobuf
 * request and hands it to NetManager together with the matching response handler. On success the
 * handler reads the packet body, updates cached state (shop list, equip lottery data, the current
 * player's shop data or hero objects) and then invokes the callback with code 0. On failure the
 * handler hands the packet to LogicCommon.HandleNetError instead. Separately, the mystery and
 * guild shop open states are pushed in from outside, and a timer closes the mystery shop locally
 * once server time passes its end time.
 */
using System;
using System.Collections.Generic;

namespace CysaVel
{ 
	/// <summary>
	/// All cached shop data, mystery shop state and the close listeners live on the single
	/// instance, so Release discards all of them together.
	/// </summary>
	public class ShopManager
	{
		/// <summary>
		/// Created by the Instance getter and reset to null by Release, so the next access after a
		/// Release builds a fresh manager with default state.
		/// </summary>
		private static ShopManager m_instance;
		
		public ShopManager()
		{
			
		}
		/// <summary>
		/// Constructs the manager and calls Init on first access only; later accesses return the
		/// same object until Release.
		/// </summary>
		public static ShopManager Instance
		{
			get
			{
				if(m_instance == null)
				{
					m_instance = new ShopManager();
					m_instance.Init();
				}
				return m_instance;
			}
		}
		
		/// <summary>
		/// Safe to call when no instance exists or when called twice, because Destory runs only for
		/// a non-null instance.
		/// </summary>
		public static void Release()
		{
			if(m_instance != null)
			{
				m_instance.Destory();
			}
			// Nulling the field after Destory means the next Instance access starts again from an
			// empty cache, a closed mystery shop and no registered close listeners.
			m_instance = null;
		}
		private void Init()
		{
		}
		
		/// <summary>
		/// Drops the cached shop and lottery data and stops the mystery shop timer, so
		/// MysteryEndTimer no longer fires for a discarded instance.
		/// </summary>
		private void Destory()
		{
        m_shopData = null;
        m_equipLotteryData = null;
        TimerFactory.GetInstance().Remove(m_mysteryTimerId);
		}
        /// <summary>
        /// Resolved through UserManager on every access, so it always follows whichever player is
        /// current; all three gold finger handlers write the day count into this object.
        /// </summary>
        private ShopUserData CurPlayerShopData
        {
            get { return UserManager.Instance.CurPlayer.ShopData; }
        }

        #region 神秘商店数据
        /// <summary>
        /// 1 means open (see IsMysteryShopOpen). It is set by UpdateMysteryShopState and reset to 0
        /// by MysteryEndTimer when the end time passes.
        /// </summary>
        private int m_mysteryShopState = 0;
        /// <summary>
        /// Compared directly with ServerTimerTool.ServerUtcNow and divided by 1000 to get seconds
        /// in MysteryShopEndTimeDesc, so it is in the same milliseconds-based unit as the server
        /// clock.
        /// </summary>
        private Int64 m_mysteryShopEndTime = 0;
        /// <summary>
        /// Id of the timer started in UpdateMysteryShopState; it is replaced on every update and
        /// removed on expiry or in Destory.
        /// </summary>
        private int m_mysteryTimerId;
        /// <summary>
        /// Multicast listener list invoked when the timer finds the mystery shop expired.
        /// </summary>
        private Void_Void m_mysteryShopCloseCallback;
        /// <summary>
        /// Raised only on a closed-to-open transition in UpdateMysteryShopState; nothing in this
        /// class clears it, which is left to whoever uses the setter.
        /// </summary>
        private bool m_needShowMysteryBox = false;
        #endregion
        #region 公会商店数据
        /// <summary>
        /// 1 means open; it changes only through UpdateGuildShopState and gates the guild shop
        /// button in IsShopCanShowBtn.
        /// </summary>
        private int m_guildShopState = 0;
        #endregion

        /// <summary>
        /// Result of a single gold finger press, built from a server response by the gold finger
        /// handlers.
        /// </summary>
        public class UseGoldFingerInfo
        {
            public int getGold;
            public float criteOdds;
            public UseGoldFingerInfo() { }
            /// <summary>
            /// Strictly greater than 1 counts as a critical hit: odds of 1.5 give true, while
            /// exactly 1.0 gives false.
            /// </summary>
            public bool isCrite()
            { return criteOdds > 1f; }
        }
        #region 金手指相关
        /// <summary>
        /// Daily limit read from the player's VIP rights, with -1 passed as the default argument;
        /// none of the request methods here check it before sending.
        /// </summary>
        public int GoldFingerMaxBuyCount
        {
            get { return VipManager.Instance.GetVipRight_IntValue(DictVipRightEnum.UseGoldFingerCount, -1); }
        }
        public int GoldFingerDayBuyCount
        {
            get { return CurPlayerShopData.DayBuyGoldFingerNum; }
        }
        /// <summary>
        /// Price of the next press: the table row is keyed by today's count plus one. For example,
        /// after 3 presses today row 4 is used. If no row exists, for instance past the end of the
        /// table, the result is 0.
        /// </summary>
        public int GoldFingerCurBuyCostRuby
        {
            get
            {
                DictGoldFinger.Model dataModel = DictDataManager.Instance.dictGoldFinger.GetModel(GoldFingerDayBuyCount + 1);
                if (dataModel != null)
                {
                    return dataModel.costRuby;
                }
                return 0;
            }
        }
        /// <summary>
        /// Gold for the next press is that same row's odds multiplied by the current level's gold
        /// finger standard and then truncated to int. For example, odds of 1.5 with a standard of
        /// 1000 give 1500. If the row is missing, the result is 0.
        /// </summary>
        public int GoldFingerCurBuyGetGold
        {
            get
            {
                DictGoldFinger.Model dataModel = DictDataManager.Instance.dictGoldFinger.GetModel(GoldFingerDayBuyCount + 1);
                if (dataModel != null)
                {
                    //目标玩家等级（当前玩家） 的金手指标准
                    return (int)(dataModel.odds * UserManager.Instance.GetGoldFingerStandard(UserManager.Instance.CurPlayerLevel));
                }
                return 0;
            }
        }
        /// <summary>
        /// 请求按一次金手指。
        /// </summary>
        /// <param name="callBack">result type UseGoldFingerInfo</param>
        /// <param name="customData"></param>
        public void UseGoldFinger(LogicDelegate callBack, object customData = null)
        { 
            // The NetCustom travels with the request as its user data, so the response handler can
            // recover this callback and custom object from receiveData.userCustomData. Every
            // request method below follows the same pattern.
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpUseGoldFinger(netCustom);
        }
        /// <summary>
        /// 请求按十次金手指。
        /// </summary>
        /// <param name="callBack">result type List<UseGoldFingerInfo></param>
        /// <param name="customData"></param>
        public void UseGoldFingerTenTime(LogicDelegate callBack, object customData = null)
        {
            // The handler delivers a List of UseGoldFingerInfo, one entry per press, in place of a
            // single result.
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpUseGoldFingerTenTime(netCustom);
        }
        /// <summary>
        ///请求当日购买次数。
        /// </summary>
        /// <param name="callBack">result type SCGetBuyGoldInfo</param>
        /// <param name="customData"></param>
        public void CurUseGoldFingerTimes(LogicDelegate callBack, object customData = null)
        {
            // Besides returning the raw response, the handler writes the server's buy count into
            // the current player's shop data, which resyncs GoldFingerCurBuyCostRuby and
            // GoldFingerCurBuyGetGold.
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpUseGoldFingerTimes(netCustom);
        }  
        #endregion

        #region 商店相关

        /// <summary>
        /// 获取商店信息
        /// </summary>
        /// <param name="shopType"></param>
        /// <param name="callBack">回调数据类型：ShopData</param>
        /// <param name="customData"></param>
        public void GetShopInfo(DictShopTypeEnum shopType, LogicDelegate callBack, object customData = null)
        {
            // Records the requested type before sending, so shopTypeEnum names the last shop asked
            // for even if the request then fails; RefreshShopInfo and BuyShopItem leave it
            // unchanged.
            shopTypeEnum = shopType;
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpAskShopItem(shopType, netCustom);
        }
        /// <summary>
        /// 刷新商店信息
        /// </summary>
        /// <param name="shopType"></param>
        /// <param name="callBack">回调数据类型：ShopData</param>
        /// <param name="customData"></param>
        public void RefreshShopInfo(DictShopTypeEnum shopType, LogicDelegate callBack, object customData = null)
        {
            // On success the handler replaces the cached shopData exactly as GetShopInfo does.
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpRefreshShop(shopType, netCustom);
        }
        /// <summary>
        /// 购买商店物品
        /// </summary>
        /// <param name="shopType"></param>
        /// <param name="shopItemId"></param>
        /// <param name="buyNum"></param>
        /// <param name="callBack">回调数据类型：List<SingleObject></param>
        /// <param name="customData"></param>
        public void BuyShopItem(DictShopTypeEnum shopType, int shopItemId, int buyNum, LogicDelegate callBack, object customData = null)
        {
            // On success the handler passes the returned objects to HeroManager before the
            // callback runs.
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpBuyItemInShop(shopType, shopItemId, buyNum, netCustom);
        }

        /// <summary>
        /// 请求可能获得的抽卡物品。
        /// </summary>
        /// <param name="callBack">result type EquipLotteryData</param>
        /// <param name="customData"></param>
        public void RequestPossibleLotteryItem(LogicDelegate callBack, object customData = null)
        {
            // The handler merges the possible rewards into the shared equipLotteryData, the same
            // object that RequestEquipLottery fills.
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpPossibleLotteryItem(netCustom);
        }
        /// <summary>
        /// 请求装备抽卡信息。
        /// </summary>
        /// <param name="callBack">result type EquipLotteryData</param>
        /// <param name="customData"></param>
        public void RequestEquipLottery(LogicDelegate callBack, object customData = null)
        {
            // Fills the same cached EquipLotteryData as RequestPossibleLotteryItem, so both
            // responses end up in one object.
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpEquipLottery(netCustom);
        }/// <summary>
        /// 请求装备一次抽卡。
        /// </summary>
        /// <param name="equipLotteryType">CSShopChouKaOneTime.ShopChouKaType</param>
        /// <param name="callBack">回调数据类型：SingleObject</param>
        /// <param name="customData"></param>
        public void RequestEquipOnceLottery(CysaVel.PB.CSShopChouKaOneTime.ShopChouKaType equipLotteryType, LogicDelegate callBack, object customData = null)
        {
            // The lottery type is copied unchanged into the request's shopChouKaType.
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpEquipOnceLottery(equipLotteryType, netCustom);
        }
        /// <summary>
        /// 请求装备十连抽卡。
        /// </summary>
        /// <param name="callBack">回调数据类型：List<SingleObject></param>
        /// <param name="customData"></param>
        public void RequestEquipTenLottery(LogicDelegate callBack, object customData = null)
        {
            // The handler applies every returned object to HeroManager one at a time before the
            // callback runs.
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpEquipTenLottery(netCustom);
        }
        #endregion

        #region 外部接口
        /// <summary>
        /// Starts as None and is written only by GetShopInfo or the public setter.
        /// </summary>
        private DictShopTypeEnum m_shopTypeEnum = DictShopTypeEnum.None;
        public DictShopTypeEnum shopTypeEnum
        {
            get { return m_shopTypeEnum; }
            set { m_shopTypeEnum = value; }
        }
        /// <summary>
        /// Replaced by a new ShopData on each successful ask or refresh, so references taken
        /// earlier keep pointing to the old data.
        /// </summary>
        private ShopData m_shopData;
        public ShopData shopData
        {
            get { return m_shopData; }
            set { m_shopData = value; }
        }
        /// <summary>
        /// Created on the first lottery response, then reused and updated in place by later ones;
        /// Destory sets it back to null.
        /// </summary>
        private EquipLotteryData m_equipLotteryData;
        public EquipLotteryData equipLotteryData
        { 
            get { return m_equipLotteryData; }
            set { m_equipLotteryData = value; }
        }
        /// <summary>
        /// Only the value 1 counts as open; 0 or any other value reads as closed.
        /// </summary>
        public bool IsMysteryShopOpen
        {
            get { return m_mysteryShopState == 1; }
        }
        public Int64 MysteryShopEndTime
        {
            get { return m_mysteryShopEndTime; }
        }
        public string MysteryShopEndTimeDesc
        {
            get
            {
                // Remaining whole seconds, with integer division truncating toward zero. For
                // example, an end time 90,500 ahead of server now gives 90. After expiry the value
                // becomes negative and is passed to the formatter as is.
                int lastTime = (int)((m_mysteryShopEndTime - ServerTimerTool.ServerUtcNow) / 1000);
                string timeStr = UI.UICommon.DivisionTimeDescFormat(lastTime,":");
                return timeStr;
            }
        }

        /// <summary>
        /// Set to true when the mystery shop opens; readers are expected to reset it through this
        /// setter once the box has been shown.
        /// </summary>
        public bool NeedShowMysteryBox { get { return m_needShowMysteryBox; } set { m_needShowMysteryBox = value; } }

        public bool IsGuildShopOpen
        {
            get { return m_guildShopState == 1; }
        }


        public void UpdateMysteryShopState(int state, Int64 endtime)
        {
            // Only the closed-to-open transition raises the flag, so repeated updates with state 1
            // do not raise it again.
            if(m_mysteryShopState == 0 && state == 1)
            {
                m_needShowMysteryBox = true;
            }
            m_mysteryShopState = state;
            m_mysteryShopEndTime = endtime;
            // The old timer is removed first so that at most one end-check timer belongs to this
            // manager; without this, each update would add another ticking timer.
            TimerFactory.GetInstance().Remove(m_mysteryTimerId);
            // Started on every update, even with state 0. In that case, if endtime is already
            // past, the first tick still runs the close listeners.
            m_mysteryTimerId = TimerFactory.GetInstance().CreateAndStart(1000, MysteryEndTimer, true);
        }

        
        /// <summary>
        /// Guild shop state is stored without any timer or callback; IsGuildShopOpen reads it
        /// directly.
        /// </summary>
        public void UpdateGuildShopState(int state)
        {
            m_guildShopState = state;
        }

        #endregion
        #region 监听神秘商店关闭（时间到了）事件
        /// <summary>
        /// Removing before adding keeps a delegate registered at most once, so registering it twice
        /// still gives one call per close.
        /// </summary>
        public void RegistMysteryShopCloseCallback(CysaVel.Void_Void cb)
        {
            m_mysteryShopCloseCallback -= cb;
            m_mysteryShopCloseCallback += cb;
        }
        /// <summary>
        /// Removing a delegate that was never registered leaves the list unchanged.
        /// </summary>
        public void UnRegistMysteryShopCloseCallback(CysaVel.Void_Void cb)
        {
            m_mysteryShopCloseCallback -= cb;
        }
        #endregion
        #region private Timer
        /// <summary>
        /// Closes the store locally once the server clock passes the end time and stops the timer.
        /// The registered close callback is invoked after the store is closed.
        /// </summary>
        private void MysteryEndTimer(string str)
        {
            // Strict comparison: when the end time equals server now, the shop stays open until
            // the next tick.
            if(m_mysteryShopEndTime < ServerTimerTool.ServerUtcNow)
            {
                // The state is cleared before the listeners run, so a listener that reads
                // IsMysteryShopOpen already sees the shop as closed.
                m_mysteryShopState = 0;
                TimerFactory.GetInstance().Remove(m_mysteryTimerId);
                // The delegate is null when no listener has registered, or when every listener has
                // been removed.
                if (m_mysteryShopCloseCallback != null)
                {
                    m_mysteryShopCloseCallback();
                }
            }
        }
        #endregion
        #region 商店相关接口
        /// <summary>
        /// Decides whether a shop's entry button may show: module unlock alone for most shops,
        /// unlock plus the server-pushed open state for the mystery and guild shops, and false for
        /// None or any unlisted type.
        /// </summary>
        public bool IsShopCanShowBtn(DictShopTypeEnum shopType)
        {
            // The initial true is always overwritten, because every branch including default
            // assigns isOpen.
            bool isOpen = true;
            switch (shopType)
            {
                case DictShopTypeEnum.EquipShop:
                    isOpen = ModuleManager.Instance.IsUnlock(DictModuleEnum.EQUIP_SHOP);
                    break;
                case DictShopTypeEnum.MysteryShop:
                    // Both conditions must hold: an unlocked mystery shop with state 0 stays
                    // hidden, and so does an open shop whose module is still locked.
                    isOpen = ModuleManager.Instance.IsUnlock(DictModuleEnum.MYSTERY_SHOP) && IsMysteryShopOpen;
                    break;
                case DictShopTypeEnum.GroceriesShop:
                    isOpen = ModuleManager.Instance.IsUnlock(DictModuleEnum.GROCERIES_SHOP);
                    break;
                case DictShopTypeEnum.GloryShop:
                    isOpen = ModuleManager.Instance.IsUnlock(DictModuleEnum.GLORY_SHOP);
                    break;
                case DictShopTypeEnum.BreakThroughShop:
                    isOpen = ModuleManager.Instance.IsUnlock(DictModuleEnum.BREAKTHROUGH_SHOP);
                    break;
                case DictShopTypeEnum.GuildShop:
                    isOpen = ModuleManager.Instance.IsUnlock(DictModuleEnum.GUILD_SHOP) && IsGuildShopOpen;
                    break;
                case DictShopTypeEnum.CountryShop:
                    isOpen = ModuleManager.Instance.IsUnlock(DictModuleEnum.COUNTRY_SHOP);
                    break;
                case DictShopTypeEnum.VipShop:
                    isOpen = ModuleManager.Instance.IsUnlock(DictModuleEnum.VIP_SHOP);
                       break;
                case DictShopTypeEnum.CrossRaceShop:
                    isOpen = ModuleManager.Instance.IsUnlock(DictModuleEnum.CROCSS_RACE_SHOP);
                    break; 
                default:
                    isOpen = false;
                    break;
            }
            return isOpen;
        }

        /// <summary>
        /// Only the equip, glory, breakthrough, guild and cross race shops map to a currency icon;
        /// every other type gets an empty name.
        /// </summary>
        public string GetShopEconomySpr(DictShopTypeEnum shopType)
        {
            string eImage = string.Empty;
            switch (shopType)
            {
                case DictShopTypeEnum.EquipShop:
                    eImage = "shangdain_img_lingshisuipian_1";
                    break;
                case DictShopTypeEnum.GloryShop:
                    eImage = "shangdain_img_riuyushi_1";
                    break;
                case DictShopTypeEnum.BreakThroughShop:
                    eImage = "shangdain_img_ruyi_1";
                    break;
                case DictShopTypeEnum.GuildShop:
                    eImage = "shangdain_img_bangpai_1";
                    break;
                case DictShopTypeEnum.CrossRaceShop:
                    eImage = "icon_jiaozi02";
                    break;
                default:                   
                    eImage = string.Empty;
                    break;
            }
            return eImage;
        }

        /// <summary>
        /// Covers the same five shop types as GetShopEconomySpr, reading the currency name from the
        /// "common" language table; other types get an empty string.
        /// </summary>
        public string GetShopEconomyNameLab(DictShopTypeEnum shopType)
        {
            string eNameLab = string.Empty;
            switch (shopType)
            {
                case DictShopTypeEnum.EquipShop:
                    eNameLab = LanguageManager.Instance.GetText("common", "lingyusuipian");
                    break;
                case DictShopTypeEnum.GloryShop:
                    eNameLab = LanguageManager.Instance.GetText("common", "rongyaobi");
                    break;
                case DictShopTypeEnum.BreakThroughShop:
                    eNameLab = LanguageManager.Instance.GetText("common", "yuruyi");
                    break;
                case DictShopTypeEnum.GuildShop:
                    eNameLab = LanguageManager.Instance.GetText("common", "bangpaibi");
                    break;
                case DictShopTypeEnum.CrossRaceShop:
                    eNameLab = LanguageManager.Instance.GetText("common", "tiantibi");
                    break;
                default:
                    eNameLab = string.Empty;
                    break;
            }
            return eNameLab;
        }

        /// <summary>
        /// Looks up a per-shop "shop1" template and inserts the currency name from
        /// GetShopEconomyNameLab as its first format argument; other types get an empty string.
        /// </summary>
        public string GetShopEconomyStateLab(DictShopTypeEnum shopType)
        {
            string eStateLab = string.Empty;
            switch (shopType)
            {
                case DictShopTypeEnum.EquipShop:
                    // The same shopType is passed on, so the inserted name always belongs to the
                    // matching currency.
                    eStateLab = string.Format(LanguageManager.Instance.GetText("shop1", "lingyusuipian"), GetShopEconomyNameLab(shopType));
                    break;
                case DictShopTypeEnum.GloryShop:
                    eStateLab = string.Format(LanguageManager.Instance.GetText("shop1", "rongyaobi"), GetShopEconomyNameLab(shopType));
                    break;
                case DictShopTypeEnum.BreakThroughShop:
                    eStateLab = string.Format(LanguageManager.Instance.GetText("shop1", "foyuan"), GetShopEconomyNameLab(shopType));
                    break;
                case DictShopTypeEnum.GuildShop:
                    eStateLab = string.Format(LanguageManager.Instance.GetText("shop1", "banggong"), GetShopEconomyNameLab(shopType));
                    break;
                case DictShopTypeEnum.CrossRaceShop:
                    eStateLab = string.Format(LanguageManager.Instance.GetText("shop1", "tianti"), GetShopEconomyNameLab(shopType));
                    break;
                default:
                    eStateLab = string.Empty;
                    break;
            }
            return eStateLab;
        }

        /// <summary>
        /// Shops without their own currency, including None, fall back to Gold.
        /// </summary>
        public EconomyEnum GetShopEconomyType(DictShopTypeEnum shopType)
        {
            EconomyEnum eEconomyEnum = EconomyEnum.Gold;
            switch (shopType)
            {
                case DictShopTypeEnum.EquipShop:
                    eEconomyEnum = EconomyEnum.EquipShopFragment;
                    break;
                case DictShopTypeEnum.GloryShop:
                    eEconomyEnum = EconomyEnum.PVPPoint;
                    break;
                case DictShopTypeEnum.BreakThroughShop:
                    eEconomyEnum = EconomyEnum.BreakThroughMoney;
                    break;
                case DictShopTypeEnum.GuildShop:
                    eEconomyEnum = EconomyEnum.GuildMoney;
                    break;
                case DictShopTypeEnum.CrossRaceShop:
                    eEconomyEnum = EconomyEnum.TiantiCoin;
                    break;
                default:
                    eEconomyEnum = EconomyEnum.Gold;
                    break;
            }
            return eEconomyEnum;
        }
        #endregion


        #region 网络接口
        /// <summary>
        /// No fields are set on the request body; NetManager calls OnSendHttpUseGoldFinger with the
        /// response.
        /// </summary>
        public void SendHttpUseGoldFinger(NetCustom custom)
        {
            CysaVel.PB.CSUseGoldFinger packetBody = new CysaVel.PB.CSUseGoldFinger();
            CysaVel.NetManager.Instance.SendHttp(CysaVel.PB.OpDefine.CSUseGoldFinger, packetBody, new CysaVel.HttpHandler(OnSendHttpUseGoldFinger), custom,true,true);
        }

        public void OnSendHttpUseGoldFinger(CysaVel.ReceivedPacket receiveData, bool bSuccess)
        {

            // The cast recovers the NetCustom that the send method passed to SendHttp.
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                CysaVel.PB.SCUseGoldFinger packetBody = (CysaVel.PB.SCUseGoldFinger)receiveData.GetPacketBody(CysaVel.PB.OpDefine.SCUseGoldFinger);

                // The day count is stored before the callback runs, so inside the callback
                // GoldFingerCurBuyCostRuby and GoldFingerCurBuyGetGold already describe the next
                // press.
                CurPlayerShopData.UpdateGoldFingerDayBuyCount(packetBody.dayBuyCount);
               
                UseGoldFingerInfo myInfo = new UseGoldFingerInfo();
                // getGold comes from critAdd and criteOdds from critOdds; isCrite then compares
                // critOdds with 1.
                myInfo.getGold = packetBody.critAdd;
                myInfo.criteOdds = packetBody.critOdds;
                if (custom.customDelegate != null)
                {
                    //回调数据类型:UseGoldFingerInfo
                    ((LogicDelegate)custom.customDelegate)(0, myInfo, custom.customObj);
                }
            }
            else
            {
                // On failure the callback is not invoked here; the NetCustom is handed to
                // HandleNetError together with the packet.
                CysaVel.LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// Same request shape as a single press, but the handler expects parallel lists in place of
        /// single values.
        /// </summary>
        public void SendHttpUseGoldFingerTenTime(NetCustom custom)
        {
            CysaVel.PB.CSUseGoldFingerTenTime packetBody = new CysaVel.PB.CSUseGoldFingerTenTime();
            CysaVel.NetManager.Instance.SendHttp(CysaVel.PB.OpDefine.CSUseGoldFingerTenTime, packetBody, new CysaVel.HttpHandler(OnSendHttpUseGoldFingerTenTime), custom, true, true);
        }

        public void OnSendHttpUseGoldFingerTenTime(CysaVel.ReceivedPacket receiveData, bool bSuccess)
        {

            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                CysaVel.PB.SCUseGoldFingerTenTime packetBody = (CysaVel.PB.SCUseGoldFingerTenTime)receiveData.GetPacketBody(CysaVel.PB.OpDefine.SCUseGoldFingerTenTime);

                CurPlayerShopData.UpdateGoldFingerDayBuyCount(packetBody.dayBuyCount);
               
                List<UseGoldFingerInfo> myInfoList = new List<UseGoldFingerInfo>();
                // Pairs the two lists index by index and stops at the shorter one. For example, 10
                // critAdd values with 9 critOdds values produce 9 entries.
                for (int i = 0; i < packetBody.critAdd.Count && i < packetBody.critOdds.Count; i++)
                {
                    UseGoldFingerInfo myInfo = new UseGoldFingerInfo();
                    myInfo.getGold = packetBody.critAdd[i];
                    myInfo.criteOdds = packetBody.critOdds[i];
                    myInfoList.Add(myInfo);
                }
                if (custom.customDelegate != null)
                {
                    //回调数据类型:List<UseGoldFingerInfo>
                    ((LogicDelegate)custom.customDelegate)(0, myInfoList, custom.customObj);
                }
            }
            else
            {
                CysaVel.LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// Queries the server's current daily buy count, which ReceiveHttpUseGoldFingerTimes stores
        /// locally.
        /// </summary>
        public void SendHttpUseGoldFingerTimes(NetCustom custom)
        {
            CysaVel.PB.CSGetBuyGoldInfo packetBody = new CysaVel.PB.CSGetBuyGoldInfo();
            CysaVel.NetManager.Instance.SendHttp(CysaVel.PB.OpDefine.CSGetBuyGoldInfo, packetBody, new CysaVel.HttpHandler(ReceiveHttpUseGoldFingerTimes), custom, true, true);
        }

        public void ReceiveHttpUseGoldFingerTimes(CysaVel.ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                CysaVel.PB.SCGetBuyGoldInfo packetBody = (CysaVel.PB.SCGetBuyGoldInfo)receiveData.GetPacketBody(CysaVel.PB.OpDefine.SCGetBuyGoldInfo);

                // The server's buyCount overwrites the local count, resyncing the price and gold
                // lookups that are keyed by count plus one.
                CurPlayerShopData.UpdateGoldFingerDayBuyCount(packetBody.buyCount);

                // Unlike the other handlers, this one passes the raw SCGetBuyGoldInfo packet body
                // to the callback.
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, packetBody, custom.customObj);
                }
            }
            else
            {
                CysaVel.LogicCommon.HandleNetError(receiveData, custom);
            }
        }
        /// <summary>
        /// 获取商店物品信息
        /// </summary>
        /// <param name="shopType"></param>
        /// <param name="customData"></param>
        public void SendHttpAskShopItem(DictShopTypeEnum shopType, NetCustom customData)
        {
            // The shop type enum is sent as its integer value.
            CysaVel.PB.CSAskShopItemList packetBody = new CysaVel.PB.CSAskShopItemList();
            packetBody.shopType = (int)shopType;
            CysaVel.NetManager.Instance.SendHttp(CysaVel.PB.OpDefine.CSAskShopItemList, packetBody, new CysaVel.HttpHandler(OnSendHttpAskShopItem), customData, true, true);
        }
        public void OnSendHttpAskShopItem(CysaVel.ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                CysaVel.PB.SCAskShopItemList packetBody = (CysaVel.PB.SCAskShopItemList)receiveData.GetPacketBody(CysaVel.PB.OpDefine.SCAskShopItemList);
                // A new ShopData is built from the packet and replaces the cache before the
                // callback receives it, so m_shopData and the callback argument are the same
                // object.
                m_shopData = new ShopData();
                m_shopData.InitData(packetBody.shopData);
                if(custom.customDelegate != null)
                {
                    //回调数据类型:ShopData
                    ((LogicDelegate)custom.customDelegate)(0, m_shopData, custom.customObj);
                }
            }
            else
            {
                CysaVel.LogicCommon.HandleNetError(receiveData, custom);
            }
        }
        /// <summary>
        /// 刷新商店物品信息
        /// </summary>
        /// <param name="shopType"></param>
        /// <param name="customData"></param>
        public void SendHttpRefreshShop(DictShopTypeEnum shopType, NetCustom customData)
        {
            CysaVel.PB.CSRefreshShop packetBody = new CysaVel.PB.CSRefreshShop();
            packetBody.shopType = (int)shopType;
            CysaVel.NetManager.Instance.SendHttp(CysaVel.PB.OpDefine.CSRefreshShop, packetBody, new CysaVel.HttpHandler(OnSendHttpRefreshShop), customData, true, true);
        }
        public void OnSendHttpRefreshShop(CysaVel.ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                CysaVel.PB.SCRefreshShop packetBody = (CysaVel.PB.SCRefreshShop)receiveData.GetPacketBody(CysaVel.PB.OpDefine.SCRefreshShop);
                // Handled exactly like a shop list request: the refreshed list replaces the cached
                // shopData.
                m_shopData = new ShopData();
                m_shopData.InitData(packetBody.shopData);
                if(custom.customDelegate != null)
                {
                    //回调数据类型:ShopData
                    ((LogicDelegate)custom.customDelegate)(0, m_shopData, custom.customObj);
                }
            }
            else
            {
                CysaVel.LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 购买商店物品。
        /// </summary>
        /// <param name="shopType"></param>
        /// <param name="shopItemId"></param>
        /// <param name="buyNum"></param>
        /// <param name="customData"></param>
        public void SendHttpBuyItemInShop(DictShopTypeEnum shopType, int shopItemId, int buyNum, NetCustom customData)
        {
            // The item id and quantity are sent together with the shop type; nothing is checked
            // locally before sending.
            CysaVel.PB.CSBuyItemInShop packetBody = new CysaVel.PB.CSBuyItemInShop();
            packetBody.shopType = (int)shopType;
            packetBody.shopItemId = shopItemId;
            packetBody.itemNum = buyNum;
            CysaVel.NetManager.Instance.SendHttp(CysaVel.PB.OpDefine.CSBuyItemInShop, packetBody, new CysaVel.HttpHandler(OnSendHttpBuyItemInShop), customData, true, true);
        }
        public void OnSendHttpBuyItemInShop(CysaVel.ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                CysaVel.PB.SCBuyItemInShop packetBody = (CysaVel.PB.SCBuyItemInShop)receiveData.GetPacketBody(CysaVel.PB.OpDefine.SCBuyItemInShop);
                // detailInfo is forwarded both to HeroManager and to the callback as the same
                // list.
                List<CysaVel.PB.SingleObject> singleObjList = packetBody.detailInfo;

                // Applied before the callback runs, so the callback observes state after
                // HeroManager.UpdateSingleObjects has processed the purchase.
                HeroManager.Instance.UpdateSingleObjects(singleObjList);

                if (custom.customDelegate != null)
                {
                    //回调数据类型:List<CysaVel.PB.SingleObject>
                    ((LogicDelegate)custom.customDelegate)(0, singleObjList, custom.customObj);
                }
            }
            else
            {
                CysaVel.LogicCommon.HandleNetError(receiveData, custom);
            }
        }
        /// <summary>
        /// 发送抽卡可获得装备物品请求。
        /// </summary>
        /// <param name="customData"></param>
        public void SendHttpPossibleLotteryItem(NetCustom customData)
        {
            // The request body is empty; the response carries two reward lists.
            CysaVel.PB.CSShopChouKaShowInfo packetBody = new CysaVel.PB.CSShopChouKaShowInfo();
            CysaVel.NetManager.Instance.SendHttp(CysaVel.PB.OpDefine.CSShopChouKaShowInfo, packetBody, new CysaVel.HttpHandler(OnSendHttpPossibleLotteryItem), customData, true, true);
        }
        public void OnSendHttpPossibleLotteryItem(CysaVel.ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                CysaVel.PB.SCShopChouKaShowInfo packetBody = (CysaVel.PB.SCShopChouKaShowInfo)receiveData.GetPacketBody(CysaVel.PB.OpDefine.SCShopChouKaShowInfo);

                // Created on demand here and in OnSendHttpEquipLottery, whichever response arrives
                // first.
                if (m_equipLotteryData == null)
                {
                    m_equipLotteryData = new EquipLotteryData();
                }
                // The inner and outer reward lists go straight into the shared lottery data; other
                // fields filled by InitData are left as they were.
                m_equipLotteryData.SetPossibleRewardInfo(packetBody.innerSingleObjectList, packetBody.outSingleObjectList);

                if (custom.customDelegate != null)
                {
                     //回调数据类型:EquipLotteryData
                    ((LogicDelegate)custom.customDelegate)(0, m_equipLotteryData, custom.customObj);
                }
            }
            else
            {
                CysaVel.LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 发送请求装备抽卡。
        /// </summary>
        /// <param name="customData"></param>
        public void SendHttpEquipLottery(NetCustom customData)
        {
            // The query request is empty; the full response packet is given to
            // EquipLotteryData.InitData.
            CysaVel.PB.CSShopChouKaQuery packetBody = new CysaVel.PB.CSShopChouKaQuery();
            CysaVel.NetManager.Instance.SendHttp(CysaVel.PB.OpDefine.CSShopChouKaQuery, packetBody, new CysaVel.HttpHandler(OnSendHttpEquipLottery), customData, true, true);
        }
        public void OnSendHttpEquipLottery(CysaVel.ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                CysaVel.PB.SCShopChouKaQuery packetBody = (CysaVel.PB.SCShopChouKaQuery)receiveData.GetPacketBody(CysaVel.PB.OpDefine.SCShopChouKaQuery);
                if (m_equipLotteryData == null)
                {
                    m_equipLotteryData = new EquipLotteryData();
                }

                // Initialises the shared object from the whole response, whether it was just
                // created or filled by an earlier possible-rewards response.
                m_equipLotteryData.InitData(packetBody);

                if (custom.customDelegate != null)
                {
                    //回调数据类型:EquipLotteryData
                    ((LogicDelegate)custom.customDelegate)(0, m_equipLotteryData, custom.customObj);
                }
            }
            else
            {
                CysaVel.LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 发送请求装备一次抽卡。
        /// </summary>
        /// <param name="equipLotteryType"></param>
        /// <param name="customData"></param>
        public void SendHttpEquipOnceLottery(CysaVel.PB.CSShopChouKaOneTime.ShopChouKaType equipLotteryType, NetCustom customData)
        {
            // Only the draw type is set on the request.
            CysaVel.PB.CSShopChouKaOneTime packetBody = new CysaVel.PB.CSShopChouKaOneTime();
            packetBody.shopChouKaType = equipLotteryType;
            CysaVel.NetManager.Instance.SendHttp(CysaVel.PB.OpDefine.CSShopChouKaOneTime, packetBody, new CysaVel.HttpHandler(OnSendHttpEquipOnceLottery), customData, true, true);
        }
        public void OnSendHttpEquipOnceLottery(CysaVel.ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                CysaVel.PB.SCShopChouKaOneTime packetBody = (CysaVel.PB.SCShopChouKaOneTime)receiveData.GetPacketBody(CysaVel.PB.OpDefine.SCShopChouKaOneTime);

                // The single drawn object is applied to HeroManager before the callback receives
                // it.
                HeroManager.Instance.UpdateSingleObject(packetBody.singleObject);

                if (custom.customDelegate != null)
                {
                    //回调数据类型:CysaVel.PB.SingleObject
                    ((LogicDelegate)custom.customDelegate)(0, packetBody.singleObject, custom.customObj);
                }
            }
            else
            {
                CysaVel.LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 发送请求装备十次抽卡。
        /// </summary>
        /// <param name="customData"></param>
        public void SendHttpEquipTenLottery(NetCustom customData)
        {
            CysaVel.PB.CSShopChouKaTenTime packetBody = new CysaVel.PB.CSShopChouKaTenTime();
            CysaVel.NetManager.Instance.SendHttp(CysaVel.PB.OpDefine.CSShopChouKaTenTime, packetBody, new CysaVel.HttpHandler(OnSendHttpEquipTenLottery), customData, true, true);
        }
        public void OnSendHttpEquipTenLottery(CysaVel.ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                CysaVel.PB.SCShopChouKaTenTime packetBody = (CysaVel.PB.SCShopChouKaTenTime)receiveData.GetPacketBody(CysaVel.PB.OpDefine.SCShopChouKaTenTime);

                // Each drawn object is applied on its own, in list order, before the whole list is
                // passed to the callback.
                foreach (var singleObject in packetBody.singleObjectList)
                {
                    HeroManager.Instance.UpdateSingleObject(singleObject);
                }
                if (custom.customDelegate != null)
                {
                    //回调数据类型:List<CysaVel.PB.SingleObject>
                    ((LogicDelegate)custom.customDelegate)(0, packetBody.singleObjectList, custom.customObj);
                }
            }
            else
            {
                CysaVel.LogicCommon.HandleNetError(receiveData, custom);
            }
        }
        #endregion
    }
}

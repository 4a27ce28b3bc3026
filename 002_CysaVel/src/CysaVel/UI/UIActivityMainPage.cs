/*
 * Runs the activity hub page. On open it builds a top bar, then reuses or requests the activity
 * list and creates one left-hand tab for each activity type the server marks as shown, minus types
 * whose module is locked. Selecting a tab calls ReqTabSelect, which sends the request for that
 * type with RespTabSelect as the callback and the type as the custom object. On success
 * RespTabSelect releases the current panel, stores the type, switches the announcement channel and
 * instantiates that type's panel prefab under objShowActivity. Static helpers open the page on a
 * chosen tab and toggle a tab's red tip.
 */
using System.Collections.Generic;
using CysaVel.PB;
using UnityEngine;

namespace CysaVel.UI
{
    public class UIActivityMainPage : UIPage
    {
        public UIGrid gridTab;
        public UIWidget widgetTopBarWg;
        public UIScrollBar bar;
        public GameObject objShowActivity;
        public Transform objShowAcitivityBg;

        /// <summary>
        /// Holds only the tabs that were added to gridTab, in the order of the shown type list.
        /// LoadTabs replaces the list, and OnBtnTab, AutoScrollBar and the static red-tip helpers
        /// read it.
        /// </summary>
        private List<UIActivityTab>     m_tabList;
        /// <summary>
        /// Types the server flags with is_show, minus the locally hidden ones. The same list is
        /// cleared and refilled on every HandleServerData call.
        /// </summary>
        private List<DictActivityTypeEnum> m_showTypeList;
        /// <summary>
        /// Set only in InitCurrActivity, when the new panel object has a UIBaseActivity component.
        /// ReleaseCurrActivity clears it together with m_objCurrActivity.
        /// </summary>
        private UIBaseActivity          m_currActivity;
        /// <summary>
        /// Each Show method assigns this before calling InitCurrActivity. CurActivty exposes it.
        /// </summary>
        private GameObject              m_objCurrActivity;
        /// <summary>
        /// Init sets this so that only the first HandleServerData call after opening builds tabs.
        /// Later calls only reposition the grid.
        /// </summary>
        private bool                    m_isCallByEntry = false;
        /// <summary>
        /// Type of the panel last shown through RespTabSelect. InitCurrActivity reads it when it
        /// initializes the panel.
        /// </summary>
        private DictActivityTypeEnum    m_showType = DictActivityTypeEnum.CHARGE_WELFARE;
   
        public DictActivityTypeEnum ShowType
        {
            get { return m_showType; }
        }

        public GameObject CurActivty
        {
            get { return m_objCurrActivity; }
        }

        public override void Close()
        {
            base.Close();
        }

        public void OnBtnBack()
        {
            Close();   
        }

        public void OnBtnClose()
        {
            this.ClosePagesRetainBottom();
        }

        /// <summary>
        /// Passes the cover-removal notification on to the shown panel, if one is stored.
        /// </summary>
        public override void OnCoverPageRemove( UIPage coverPage )
        {
            base.OnCoverPageRemove( coverPage );

            if (null != m_currActivity)
            {
                m_currActivity.OnCoverPageRemove();
            }
        }

        protected override void DoOpen()
        {
            base.DoOpen();
            // Init runs after the base open so the page's base state is set up before tabs and the
            // top bar are built.
            Init();
        }

        public override void DoClose()
        {
            base.DoClose();
            // Release resets the announcement channel, drops the panel and calls
            // ActivityManager.Relase, in that order.
            Release();
        }

        /// <summary>
        /// load left tabs
        /// </summary>
        private void LoadTabs( List<DictActivityTypeEnum> typeList )
        {
            // A new list on each call, so tabs from an earlier call are no longer tracked here.
            m_tabList = new List<UIActivityTab>();
            for (int i = 0; i != typeList.Count; i++)
            {
                GameObject tabObj = UITools.CreatObj("UI/Pages/Activity/UIActivityTab");
                tabObj.transform.localPosition = Vector3.zero;
                tabObj.transform.localRotation = Quaternion.identity;
                tabObj.transform.localScale = Vector3.one;
                tabObj.name = typeList[i].ToString();
                if (tabObj == null)
                {
                    LogFact.Inst().LogError("LoadTabs Error!!");
                    break;
                }
                UIActivityTab uiTab = tabObj.GetComponent<UIActivityTab>();
                // The tab receives ReqTabSelect as its selection callback. Tabs that report
                // IsCorrect as false are destroyed instead of parented, so m_tabList can be
                // shorter than typeList.
                uiTab.Init(typeList[i], ReqTabSelect);
                if (uiTab.IsCorrect)
                {
                    UITools.AddChildSafe(tabObj, gridTab.gameObject);
                    m_tabList.Add(uiTab);
                }
                else
                {
                    GameObject.Destroy(tabObj);
                }
            }
            // Runs once after all tabs are parented, so the grid lays them out in list order.
            this.gridTab.Reposition();
        }

        private void CreateTopbar()
        {
            List<TopBar.TopType> topList = new List<TopBar.TopType>()
            {
                TopBar.TopType.MONEY,
                TopBar.TopType.RUBY
            };
            // The top bar shows only money and ruby, and uses the SHOP show type.
            UICommon.CreatTopBar(topList, this.widgetTopBarWg.GetComponent<UIWidget>(), 20, TopBar.ShowType.SHOP);
        }

        private void Init()
        {
            // PageIsDone stays false until the shown panel reports back through IsPageNetSuccess.
            PageIsDone = false;

            CreateTopbar();;

            m_isCallByEntry = true;

            //init bottom shader widget
            if (UIScreen.FindObjectOfType<UIScreen>().GetScreenSize() == UIScreen.ScreenSize.Standard)
            {
                // On standard-size screens, the left anchor of the background widget moves right
                // and its right anchor moves left by the general X offset, which narrows the area
                // on both sides.
                UIWidget tempWidget = objShowAcitivityBg.GetComponent<UIWidget>();
                if (null != tempWidget)
                {
                    tempWidget.leftAnchor.absolute += UITools.GetGeneralOffsetX();
                    tempWidget.rightAnchor.absolute -= UITools.GetGeneralOffsetX();
                }
            }

            // If ActivityManager already holds the list, tabs are built at once. Otherwise tabs
            // are built later, in QueryTabInfoCallback.
            if(ActivityManager.Instance.ActivityListData != null)
            {
                HandleServerData(ActivityManager.Instance.ActivityListData);
            }
            else
            {
                ActivityManager.Instance.ActivityListReq(QueryTabInfoCallback, null);
            }
        }

        private void Release()
        {
            // The channel is reset to Main first, because a Recruit or Turnplate channel set for
            // the closing panel would otherwise stay in effect.
            SetMainChannel();

            ReleaseCurrActivity();

            ActivityManager.Instance.Relase();
        }

        /// <summary>
        /// Handed to each panel in InitCurrActivity, so the panel decides when the page counts as
        /// done.
        /// </summary>
        private void IsPageNetSuccess(bool isSuc)
        {
            PageIsDone = isSuc;
        }

        private void QueryTabInfoCallback(int errorCode, object extraObj, object customObj)
        {
            // The tab grid is emptied even when the request fails, so a failed reply leaves no
            // tabs.
            UITools.CleanParentChlid(gridTab.gameObject);

            if (0 == errorCode)
            {
                // If extraObj is not an ActivityDataClient, the cast gives null, and
                // HandleServerData then logs an error.
                ActivityDataClient uiData = extraObj as ActivityDataClient;
                HandleServerData(uiData);
            }
        }

        /// <summary>
        /// Example: the server lists CHARGE_WELFARE and WEALTH_BOX as shown and LEVEL_GIFT as not
        /// shown, and EQUIP_SHOP is locked. The resulting type list is then just CHARGE_WELFARE.
        /// </summary>
        private void HandleServerData(ActivityDataClient data)
        {
            if(m_showTypeList != null)
            {
                m_showTypeList.Clear();
            }
            else
            {
                m_showTypeList = new List<DictActivityTypeEnum>();
            }

            if (data != null)
            {
                // Server order is kept, and each activityType value is cast straight to the enum.
                for (int i = 0; i != data.activityInfo.Count; i++)
                {
                    ActivityInfoClient tempInfo = data.activityInfo[i];
                    if (tempInfo.is_show)
                    {
                        m_showTypeList.Add((DictActivityTypeEnum)(tempInfo.activityType));
                    }
                }

                List<DictActivityTypeEnum> hideLocalList = HideLocalTabs();
                for(int i = 0; i != hideLocalList.Count; i ++)
                {
                    if(m_showTypeList.Contains(hideLocalList[i]))
                    {
                        // Remove drops only the first occurrence, so a type the server lists twice
                        // would keep one entry.
                        m_showTypeList.Remove(hideLocalList[i]);
                    }
                }

                if(m_isCallByEntry)
                {
                    // The flag is cleared before LoadTabs, so the tab set is built only once per
                    // opening.
                    m_isCallByEntry = false;
                    LoadTabs(m_showTypeList);
                }
                gridTab.Reposition();
                gridTab.enabled = true;
            }
            else
            {
                LogFact.Inst().LogError("UIActivityMainPage tab list from server is null");
            }
        }

        /// <summary>
        /// WEALTH_BOX is hidden while EQUIP_SHOP is locked, and FAMOUS_HERO while LOTTERY is
        /// locked. If both modules are unlocked, the list is empty.
        /// </summary>
        private List<DictActivityTypeEnum> HideLocalTabs()
        {
            List<DictActivityTypeEnum> list = new List<DictActivityTypeEnum>();
            if (!ModuleManager.Instance.IsUnlock(DictModuleEnum.EQUIP_SHOP))
            {
                list.Add(DictActivityTypeEnum.WEALTH_BOX);
            }

            if (!ModuleManager.Instance.IsUnlock(DictModuleEnum.LOTTERY))
            {
                list.Add(DictActivityTypeEnum.FAMOUS_HERO);
            }
            return list;
        }

        /// <summary>
        /// when the tab click with activity type,run here
        /// </summary>
        /// <param name="showType"></param>
        private void ReqTabSelect( DictActivityTypeEnum showType )
        {
            // Every request passes showType as the custom object, because RespTabSelect uses that
            // value to choose the panel. LEVEL_FUND and RECRUIT_GOLD send no request, so selecting
            // them leaves the current panel as it is.
            switch (showType)
            {
                case DictActivityTypeEnum.CHARGE_GIFT_ALL:
                    ActivityManager.Instance.ChargeAllReq(showType, RespTabSelect, showType);
                    break;
                case DictActivityTypeEnum.CHARGE_GIFT_ONCE:
                    ActivityManager.Instance.ChargeOneceReq(showType, RespTabSelect, showType);
                    break;
                case DictActivityTypeEnum.CHARGE_WELFARE:
                    ActivityManager.Instance.ChargeWelfareReq(RespTabSelect, showType);
                    break;
                case DictActivityTypeEnum.CONSUME_GIFT:
                    ActivityManager.Instance.ConsumeReq(showType, RespTabSelect, showType);
                    break;
                case DictActivityTypeEnum.DAY_CHARGE_WELFARE:
                    ActivityManager.Instance.DailyCharge(RespTabSelect, showType);
                    break;
                case DictActivityTypeEnum.LEVEL_FUND:
                    break;
                case DictActivityTypeEnum.LEVEL_GIFT:
                    ActivityManager.Instance.LevelGiftReq(RespTabSelect, showType);
                    break;
                case DictActivityTypeEnum.RECRUIT_GOLD:
                    break;
                case DictActivityTypeEnum.GROW_PLAN:
                    // The grow plan is always requested with the hero grow-plan type.
                    ActivityManager.Instance.GrowPlanPage(SCGrowUpActivityInfo.Type.GROW_PLAN_TYPE_HERO,RespTabSelect, showType);
                    break;
                case DictActivityTypeEnum.MONTH_SIGN:
                    ActivityManager.Instance.MonthSignPage(RespTabSelect, showType);
                    break;
                case DictActivityTypeEnum.WEALTH_BOX:
                    ActivityManager.Instance.OpenLuckDraw(RespTabSelect, showType);
                    break;
                case DictActivityTypeEnum.FAMOUS_HERO:
                    LimitHeroManager.Instance.GetlimitHeroAllInfo(RespTabSelect, showType);
                    break;
                case DictActivityTypeEnum.MEMBERSHIP_SHOP:
                    // The VIP shop request passes the whole-shop type as an int.
                    ActivityManager.Instance.VipShopPage((int)SCVipShopInfo.Type.VIP_SHOP_WHOLE, RespTabSelect, showType);
                    break;
                case DictActivityTypeEnum.TOTAL_LOGIN:
                    ActivityManager.Instance.CumulativeLoginReq(RespTabSelect, showType);
                    break;
                case DictActivityTypeEnum.EXCHANGE_ACTIVITY:
                    ActivityManager.Instance.PropsExchangeReq(RespTabSelect, showType);
                    break;
                case DictActivityTypeEnum.CROWDFUNDING_ACTIVITY:
                    ActivityManager.Instance.OneRmbBuy(RespTabSelect, showType, true);
                    break;
                case DictActivityTypeEnum.COUNT_ACTIVITY:
                    ActivityManager.Instance.StatisticalActivitiesReq( RespTabSelect, showType );
                    break;
                case DictActivityTypeEnum.COUNT_WELFARE:
                    ActivityManager.Instance.WelfareReq(RespTabSelect,showType);
                    break;
                default:
                    LogFact.Inst().LogError(string.Format("Error!! --Here are not have this option:{0}", showType));
                    break;
            }
        }

        /// <summary>
        /// On a nonzero error code nothing changes. On success the old panel is released before
        /// m_showType changes, so only the new type's panel ends up under objShowActivity.
        /// </summary>
        public void RespTabSelect( int errorCode, object extraObj, object customObj )
        {
            if (0 == errorCode)
            {
                ReleaseCurrActivity();
                // customObj must be a boxed DictActivityTypeEnum, as ReqTabSelect passes. Any
                // other value throws when it is unboxed.
                m_showType = (DictActivityTypeEnum)customObj;
                SetBroadChannel(ShowType);
                switch (ShowType)
                {
                    case DictActivityTypeEnum.CHARGE_GIFT_ALL:
                        ShowChargeGiftAll();
                        break;
                    case DictActivityTypeEnum.CHARGE_GIFT_ONCE:
                        ShowChargeGiftOnce();
                        break;
                    case DictActivityTypeEnum.CHARGE_WELFARE:
                        ShowChargeWelfare();
                        break;
                    case DictActivityTypeEnum.CONSUME_GIFT:
                        ShowConsumeGift();
                        break;
                    case DictActivityTypeEnum.DAY_CHARGE_WELFARE:
                        ShowDayChargeWelfare();
                        break;
                    case DictActivityTypeEnum.LEVEL_FUND:
                        // LEVEL_FUND and RECRUIT_GOLD map to empty methods, so the panel area
                        // stays empty after the release above.
                        ShowLevelFund();
                        break;
                    case DictActivityTypeEnum.LEVEL_GIFT:
                        ShowLevelGift();
                        break;
                    case DictActivityTypeEnum.RECRUIT_GOLD:
                        ShowRecruitGold();
                        break;
                    case DictActivityTypeEnum.GROW_PLAN:
                        ShowGrowPlanFund();
                        break;
                    case DictActivityTypeEnum.MONTH_SIGN:
                        ShowMonthSignFund();
                        break;
                    case DictActivityTypeEnum.WEALTH_BOX:
                        ShowLuckDrawFund();
                        break;
                    case DictActivityTypeEnum.FAMOUS_HERO:
                        ShowLimitHeroFund();
                        break;
                    case DictActivityTypeEnum.MEMBERSHIP_SHOP:
                        ShowVipShopFund();
                        break;
                    case DictActivityTypeEnum.TOTAL_LOGIN:
                        ShowCumulativeLogin();
                        break;
                    case DictActivityTypeEnum.EXCHANGE_ACTIVITY:
                        ShowPropsExchange();
                        break;
                    case DictActivityTypeEnum.CROWDFUNDING_ACTIVITY:
                        ShowOneDollarBuy();      
                        break;
                    case DictActivityTypeEnum.COUNT_ACTIVITY:
                        ShowStatisticalActivities();                        
                        break;
                    case DictActivityTypeEnum.COUNT_WELFARE:
                        ShowWelfare();
                        break;
                    default:
                        LogFact.Inst().LogError("Error!! --Here are not have this option");
                        break;
                }
            }
        }

        /// <summary>
        /// FAMOUS_HERO maps to the Recruit channel and WEALTH_BOX to Turnplate. Every other type
        /// falls back to Main.
        /// </summary>
        public void SetBroadChannel(DictActivityTypeEnum type)
        {
            if (type == DictActivityTypeEnum.FAMOUS_HERO)
            {
                AnnouceMgr.Inst.SetShowType(DictTipChannelTypeEnum.Recruit);
            }
            else if (type == DictActivityTypeEnum.WEALTH_BOX)
            {
                AnnouceMgr.Inst.SetShowType(DictTipChannelTypeEnum.Turnplate);
            }
            else
            {
                AnnouceMgr.Inst.SetShowType(DictTipChannelTypeEnum.Main);
            }
        }

        public void SetMainChannel()
        {
            AnnouceMgr.Inst.SetShowType(DictTipChannelTypeEnum.Main);
        }

        /// <summary>
        /// Parents the panel under objShowActivity and ties its left and right anchors to the
        /// background, updated every frame. If the panel has a UIBaseActivity, it is stored and
        /// initialized with ShowType and IsPageNetSuccess. That is why each Show method runs only
        /// after RespTabSelect has set m_showType.
        /// </summary>
        private void InitCurrActivity()
        {
            if(null != m_objCurrActivity)
            {
                UITools.AddChildSafe(m_objCurrActivity, objShowActivity);
                UIWidget tempWidget = m_objCurrActivity.GetComponent<UIWidget>();
                if (null != tempWidget)
                {
                    tempWidget.leftAnchor.target = objShowAcitivityBg;
                    tempWidget.rightAnchor.target = objShowAcitivityBg;
                    tempWidget.updateAnchors = UIRect.AnchorUpdate.OnUpdate;
                }
                UIBaseActivity activity = null;
                if ((null != (activity = m_objCurrActivity.GetComponent<UIBaseActivity>())))
                {
                    m_currActivity = activity;
                    activity.Init(ShowType, IsPageNetSuccess);
                }
            }
        }

        private void ReleaseCurrActivity()
        {
            // m_objCurrActivity is cleared only here, together with the component. A panel object
            // without a UIBaseActivity is removed only by the child cleanup below.
            if (null != m_currActivity)
            {
                m_currActivity.Release();
                m_currActivity = null;
                m_objCurrActivity = null;
            }
            // Runs even when no panel was stored, so objShowActivity is always emptied before a
            // new panel is added.
            UITools.CleanParentChlid(objShowActivity);
        }

        private void ShowChargeGiftAll()
        {
            m_objCurrActivity = UITools.CreatObj("UI/Pages/Activity/ChargeAll/ChargeAll");
            InitCurrActivity();
        } 

        private void ShowChargeGiftOnce()
        {
            m_objCurrActivity = UITools.CreatObj("UI/Pages/Activity/ChargeOnce/ChargeOnce");
            InitCurrActivity();

            // Marks the matching red-dot type as read once the panel is shown.
            TipRedManager.Instance.ReadRedType(CSRedHaveRead.Type.PayToGetReward);
        }

        private void ShowConsumeGift()
        {
            m_objCurrActivity = UITools.CreatObj("UI/Pages/Activity/Consume/Consume");
            InitCurrActivity();
            TipRedManager.Instance.ReadRedType(CSRedHaveRead.Type.CostToGetReward);
        }

        private void ShowChargeWelfare()
        {
            m_objCurrActivity = UITools.CreatObj("UI/Pages/Activity/ChargeWelfare/ChargeWelfare");
            InitCurrActivity();

            TipRedManager.Instance.ReadRedType(CSRedHaveRead.Type.MonthCard);
        }

        private void ShowDayChargeWelfare()
        {
            m_objCurrActivity = UITools.CreatObj("UI/Pages/Activity/DailyCharge/DailyCharge");
            InitCurrActivity();
        }

        private void ShowLevelFund()
        {
        }

        private void ShowGrowPlanFund()
        {
            m_objCurrActivity = UITools.CreatObj("UI/Pages/Activity/GrowPlan/GrowPlan");
            InitCurrActivity();
            TipRedManager.Instance.ReadRedType(CSRedHaveRead.Type.GrowthPlan);
        }

        private void ShowLevelGift()
        {
            m_objCurrActivity = UITools.CreatObj("UI/Pages/Activity/LevelGift/LevelGift");
            InitCurrActivity();
        }

        private void ShowRecruitGold()
        {
        }

        private void ShowMonthSignFund()
        {
            m_objCurrActivity = UITools.CreatObj("UI/Pages/Activity/MonthSign/MonthSign");
            InitCurrActivity();
        }

        private void ShowLuckDrawFund()
        {
            // The panel is built only when IsUnlockAttention passes for EQUIP_SHOP. Otherwise the
            // area stays empty.
            if(ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.EQUIP_SHOP))
            {
                m_objCurrActivity = UITools.CreatObj("UI/Pages/Activity/LuckDraw/LuckDrawActivity");
                InitCurrActivity();
            }
        }

        private void ShowLimitHeroFund()
        {
            m_objCurrActivity = UITools.CreatObj("UI/Pages/LimitHero/UILimitHeroPgae");
            InitCurrActivity();
        }

        private void ShowVipShopFund()
        {
            m_objCurrActivity = UITools.CreatObj("UI/Pages/Activity/VipGift/VipGift");
            InitCurrActivity();
        }

        private void ShowCumulativeLogin()
        {
            m_objCurrActivity = UITools.CreatObj("UI/Pages/Activity/CumulativeLogin/CumulativeLogin");
            InitCurrActivity();
        }

        private void ShowPropsExchange()
        {
            m_objCurrActivity = UITools.CreatObj("UI/Pages/Activity/PropsExchange/PropsExchange");
            InitCurrActivity();
        }

        private void ShowOneDollarBuy()
        {
            m_objCurrActivity = UITools.CreatObj("UI/Pages/Activity/OneRmbBuy/OneRmbBuy");
            InitCurrActivity();
        }

        private void ShowStatisticalActivities()
        {
            m_objCurrActivity = UITools.CreatObj("UI/Pages/Activity/StatisticalActivities/StatisticalActivities");
            InitCurrActivity();
        }

        private void ShowWelfare()
        {
            m_objCurrActivity = UITools.CreatObj("UI/Pages/Activity/Welfare/Welfare");
            InitCurrActivity();
        }

        /// <summary>
        /// Opens the page from elsewhere. It first requests the activity list and opens the page
        /// only if that request succeeds, carrying the wanted tab type as the custom object.
        /// </summary>
        public static void CreatePage(DictActivityTypeEnum type)
        {
            ActivityManager.Instance.ActivityListReq(RespActivity, type);
        }

        private static void RespActivity(int errorCode, object extraObj, object customObj)
        {
            if(0 == errorCode)
            {
                DictActivityTypeEnum currShowType = (DictActivityTypeEnum)customObj;
                // The result of OpenPage is cast and used with no null check.
                UIActivityMainPage _page = UIPageManager.Instance.OpenPage("Activity/UIActivityMainPage", string.Empty, true) as UIActivityMainPage;
                _page.OnBtnTab(currShowType);
            }
        }

        /// <summary>
        /// Expects m_tabList to have been built by LoadTabs. NONE selects the first tab and resets
        /// the scroll bar to 0. The matching tab's toggle is turned on and every other toggle is
        /// turned off, so a type with no tab leaves every toggle off.
        /// </summary>
        private void OnBtnTab( DictActivityTypeEnum showType )
        {
            if (showType == DictActivityTypeEnum.NONE && m_tabList.Count != 0)
            {
                showType = m_tabList[0].Type;
                bar.value = 0;
            }

            for (int i = 0; i != m_tabList.Count; i ++)
            {
                UIActivityTab tab = m_tabList[i];
                if (showType == tab.Type)
                {
                    tab.toggle.value = true;
                    continue;
                }
                tab.toggle.value = false;
            }
        }

        /// <summary>
        /// auto set the tab tobar position
        /// </summary>
        private void AutoScrollBar( DictActivityTypeEnum showType )
        {
            for (int i = 0; i != m_tabList.Count; i ++ )
            {
                UIActivityTab tab = m_tabList[i];
                if (showType == tab.Type)
                {
                    bar.value = ((float)i) / (float)m_tabList.Count;
                    break;
                }
            }
        }

        // 隐藏红色Tip
        public static void HideRedTip(DictActivityTypeEnum type)
        {
            // Does nothing when the page is not open or its tabs are not built. It stops at the
            // first tab of the given type.
            var _page = UIPageManager.Instance.GetPage("Activity/UIActivityMainPage") as UIActivityMainPage;
            if (null != _page && null != _page.m_tabList)
            {
                for (int i = 0; i != _page.m_tabList.Count; ++i)
                {
                    if (type == _page.m_tabList[i].Type)
                    {
                        if (null != _page.m_tabList[i].m_redTip)
                        {
                            _page.m_tabList[i].m_redTip.HideTip();
                        }
                        break;
                    }
                }
            }
        }

        // 显示红色Tip
        public static void ShowRedTip(DictActivityTypeEnum type)
        {
            // Same lookup as HideRedTip, but it shows the tip. A tab without a red tip is skipped
            // silently.
            var _page = UIPageManager.Instance.GetPage("Activity/UIActivityMainPage") as UIActivityMainPage;
            if (null != _page && null != _page.m_tabList)
            {
                for (int i = 0; i != _page.m_tabList.Count; ++i)
                {
                    if (type == _page.m_tabList[i].Type)
                    {
                        if (null != _page.m_tabList[i].m_redTip)
                        {
                            _page.m_tabList[i].m_redTip.ShowTip();
                        }
                        break;
                    }
                }
            }
        }
    }
}

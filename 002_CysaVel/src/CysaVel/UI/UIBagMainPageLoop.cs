/************************************************************
 * Description : 背包主界面
 * createTime  ：2016年12月7日
 * *********************************************************/
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    /// <summary>
    /// Drives the bag page: on open it collects owned goods, sorts them, splits them into bag
    /// categories, appends unequipped talismans, and feeds the displayed list into a pooled row
    /// scroll view whose rows report clicks back to OnClickGood. m_goodsIdList is the shared state:
    /// it holds the entries on screen, RowAmount is computed from it, and each category toggle
    /// replaces its contents through SetBagListByType. Every selection goes through the
    /// CurSelectedId setter, which redraws the right-hand detail panel and the sell, use and
    /// combine buttons. Button handlers send the selected goods id to other pages, and
    /// OnCoverPageRemove rebuilds the data when some of those pages close. InitGoods must run
    /// before any toggle handler, because it creates the category lists they read.
    /// </summary>
    public class UIBagMainPageLoop : UIPage
    {
        /// <summary>
        /// Category tabs. The value stored in m_Type selects which prebuilt list SetShowListByType
        /// copies into the displayed list.
        /// </summary>
        public enum BagType
        {
            ALL = 0,
            EQUIP = 1,
            MATERIAL = 2,
            PROP = 3,
            CONSUME = 4,
            TALISMAN = 5,
        }

        /// <summary>
        /// Side length given to the enlarged icon in the detail panel, used for both width and
        /// height.
        /// </summary>
        [HideInInspector]
        public const float ICON_SIZE = 95;                          //icon大小    
        public List<UIToggle> m_Toggles;                            //所有Toggle
        public UIScrollView m_ScrollView;                           //背包里ScrollView的父对象
        [HideInInspector]
        public Transform m_ScrollViewTr;                                           
        /// <summary>
        /// Parent of the detail panel's icon. Its children are cleared before each new icon is
        /// attached, so it holds at most one icon created here.
        /// </summary>
        public UIWidget m_SelectedIcon;       
        public UILabel m_NameLb;                                    //Name
        public UILabel m_HaveNumLb;                                 //拥有数量
        public UILabel m_DesLb;                                     //描述
        public UILabel m_Price;                                     //价格
        public UILabel m_SaleBtnLb;                                 //卖出按钮文本
        public UILabel m_UseBtnLb;                                  //使用按钮文本
        public UILabel m_graySaleBtn;                               //灰色卖出按钮文本
        public UILabel m_grayUseBtn;                                //灰色使用按钮文本
        public UILabel m_CombineBtnLb;                              //合成按钮文本
        public GameObject m_SaleBtn;                                //卖出按钮
        public GameObject m_UseBtn;                                 //使用按钮
        public GameObject m_CombineBtn;                             //合成按钮
        public GameObject m_ScreenRight;                            //右侧屏幕显示
        public GameObject m_CanSaleObj;                             //可以卖出的物品obj
        public UILabel m_CanNotSaleLb;                              //不可卖出的文本
        public UIWidget m_TopBarWg;                                 //TopBarRoot，显示货币的地方
        public GameObject widget;                                   //关闭按钮
        [HideInInspector]
        public BagIds m_CurSelectedId;                              //当前物品的Id
        [HideInInspector]
        public BackpackIcon m_curSelectedIcon;                      //当前选中的icon

        // 虚拟scrollview 

        [SerializeField]
        private int m_initAmount = 6;                   // 初始化时加载的数量
        /// <summary>
        /// Copied into each row whose own column count is 0, and used as the divisor in RowAmount.
        /// </summary>
        [SerializeField]
        private int m_colume = 5;                       // 每行列数
        /// <summary>
        /// Instantiated m_initAmount times in InitRows; each copy must carry a UIBagRow component.
        /// </summary>
        [SerializeField]
        private GameObject m_rowPrefab = null;          //行预制体
        [SerializeField]
        private UIScrollViewLoop m_scrollViewLoop = null;

        /// <summary>
        /// Fixed pool of row components created once in InitRows and passed to the loop scroll view
        /// together with the total row count.
        /// </summary>
        private List<IScrollViewLoopRow> m_rows = new List<IScrollViewLoopRow>();
        [HideInInspector]
        public List<BagIds> m_goodsIdList = new List<BagIds>();
        private BagType m_Type;                                     //物品类型
        /// <summary>
        /// Every goods entry in sorted order followed by every unequipped talisman; the category
        /// lists below hold subsets of the same entries.
        /// </summary>
        private List<BagIds> m_AllIds;                              //所有物品
        private List<BagIds> m_MaterialIds;                         //材料
        private List<BagIds> m_ConsumIds;                           //消耗品
        private List<BagIds> m_PropIds;                             //道具
        private List<BagIds> m_EquipUpIds;                          //装备升级符
        /// <summary>
        /// Unequipped talismans, each entry carrying its talisman id in specialId. Assigned in
        /// InitGoods, not in GroupGoods.
        /// </summary>
        private List<BagIds> m_TalismanIds;                         //法宝类


        //set currentselect
        public BagIds CurSelectedId
        {
            // Write-only. Any assignment, even of the current value, runs InitSelectedInfo;
            // Refresh depends on this to redraw the panel.
            set
            {
                m_CurSelectedId = value;
                InitSelectedInfo();
            }
        }

        public int RowAmount
        {
            get
            {
                // Rounds up so a partial last row counts. For example, 11 entries with 5 columns
                // gives ceil(2.2) = 3 rows, 10 entries give 2, and an empty list gives 0.
                return Mathf.CeilToInt(m_goodsIdList.Count * 1f / m_colume);
            }
        }

        #region 加载流程

        protected override void DoOpen()
        {
            // Order matters: InitGoods builds the lists that ResetSelection reads, and InitRows
            // runs last so RowAmount reflects the filled list.
            base.DoOpen();
            // Opening the page always starts on the ALL tab, whatever tab was active before.
            m_Type = BagType.ALL;
            InitGoods();
            CreatTopBar();
            ResetSelection();
            InitRows();
        }

        /// <summary>
        /// 创建时由于物品数量少，所以初始化创建6行就可以
        /// </summary>
        private void InitRows()
        {
            // Caches the scroll view transform, which becomes the parent of every pooled row.
            m_ScrollViewTr = m_ScrollView.transform;
            // itemPos is never advanced in the loop, so every row starts at the scroll view's
            // local origin.
            Vector3 itemPos = Vector3.zero;
            int initAmount = m_initAmount;
            for (int i = 0; i < initAmount; i++)
            {
                var go = GameObject.Instantiate(m_rowPrefab) as GameObject;
                // Each row is named after its index in the pool, so the six defaults are named 0
                // to 5.
                go.name = i.ToString();
                Transform goTr = go.transform;
                goTr.parent = m_ScrollViewTr;
                goTr.localPosition = itemPos;
                goTr.localScale = Vector3.one;
                var row = goTr.GetComponent<UIBagRow>();
                // A column count already set on the prefab's row is kept. Only a value of 0 takes
                // this page's m_colume.
                if (row.m_colume == 0)
                {
                    row.m_colume = m_colume;
                }
                // Row i receives its pool index, this page, and OnClickGood as the handler for its
                // icons.
                row.Init(i, this, OnClickGood);

                m_rows.Add(row);
            }
            // The pool is handed over with the total number of data rows from RowAmount, which can
            // be larger or smaller than the pool.
            m_scrollViewLoop.Init(m_rows, RowAmount);
        }

        /// <summary>
        /// 重置选中物品
        /// </summary>
        private void ResetSelection()
        {
            // Picks the first displayed entry by copying its goodsId and specialId into a new
            // BagIds.
            if (m_goodsIdList.Count > 0)
            {
                CurSelectedId = new BagIds() { goodsId = m_goodsIdList[0].goodsId, specialId = m_goodsIdList[0].specialId };
            }
            else
            {
                // With nothing displayed, a default BagIds is assigned. The setter still runs, so
                // the panel is redrawn for that empty id.
                CurSelectedId = new BagIds();
            }
        }
        #endregion

        #region PageTopBar
        /// <summary>
        /// 创建通用topbar,右上角关闭按钮
        /// </summary>
        private void CreatTopBar()
        {
            // Builds the shared top bar from a resource path. Close and ClosePagesRetainBottom are
            // passed in as its button callbacks.
            GameObject go = UITools.CreatObj("UI/Part/UITopBar/PageTopBar");
            PageTopBar topBar = go.GetComponent<PageTopBar>();
            topBar.Init("beibao_txt_beibao", this, Close, ClosePagesRetainBottom);
            UITools.AddChild(go, widget);

            // Runs after AddChild because anchoring is resolved against the parent just assigned.
            topBar.SetAnchorByParent();

            //显示金钱
            GameObject topbarGo = UITools.CreatObj("UI/Part/UITopBar/TopBar");
            // A second bar shows the money and ruby currencies and is attached under the top bar's
            // root with automatic depth. The value 20 is passed through unchanged.
            List<TopBar.TopType> topTypeList = new List<TopBar.TopType>() { TopBar.TopType.MONEY, TopBar.TopType.RUBY };
            topbarGo.GetComponent<TopBar>().Init(topTypeList, 20);
            UITools.AddChildAutoDepth(topbarGo, topBar.m_topbarRoot);
        }

        #endregion

        #region 过滤数据

        private void InitGoods()
        {
            // Clears the displayed list first, so calling this again rebuilds everything instead
            // of appending to the old contents.
            m_goodsIdList.Clear();
            List<int> goodIdList = GetBagList();
            for (int i = 0; i < goodIdList.Count; i++)
            {
                // Ordinary goods get specialId 0, which separates them from talisman entries.
                m_goodsIdList.Add(new BagIds() { goodsId = goodIdList[i], specialId = 0 });
            }
            // Sorting comes before grouping, so every category list keeps the sorted order.
            // Talismans are appended afterwards and keep their own order at the end of the list.
            SortGoods();
            GroupGoods();
            m_TalismanIds = GetTalismanList();
            // Talismans go into both the displayed list and m_AllIds, so the ALL tab ends with
            // them.
            m_goodsIdList.AddRange(m_TalismanIds);
            m_AllIds.AddRange(m_TalismanIds);

        }

        private List<int> GetBagList()
        {
            // Walks the player's goods dictionary and keeps only keys whose count from
            // GoodsManager is above 0. The returned order follows dictionary enumeration until
            // SortGoods reorders it.
            Dictionary<int, Goods> bagDict = UserManager.Instance.CurPlayer.GoodsDict;
            List<int> goodIdList = new List<int>();
            foreach (var goods in bagDict)
            {
                if (GoodsManager.Instance.GetGoodsNum(goods.Key) > 0)
                {
                    goodIdList.Add(goods.Key);
                }
            }

            return goodIdList;
        }

        private List<BagIds> GetTalismanList()
        {
            Dictionary<long, TalismanData> talismanDicts = TalismanManager.Instance.dataList;
            List<TalismanData> talismanList = new List<TalismanData>();
            List<BagIds> talismanDetail = new List<BagIds>();
            foreach (var talisman in talismanDicts)
            {
                // An equippedHeroId of 0 marks a talisman that is not on any hero; only those are
                // listed.
                if (talisman.Value.equippedHeroId == 0)
                {
                    talismanList.Add(talisman.Value);
                }
            }
            // Higher quality comes first, then lower talismanId. For example, quality 3 with id 9
            // sorts before quality 2 with id 1, and between two quality 3 entries, id 4 comes
            // before id 9.
            talismanList.Sort(delegate (TalismanData t1, TalismanData t2)
            {
                int qualityDiff = t2.quality - t1.quality;
                if (qualityDiff != 0) return qualityDiff;
                return (int)(t1.talismanId - t2.talismanId);
            });
            for (int i = 0; i < talismanList.Count; i++)
            {
                // goodsId comes from the talisman's goodId, so the detail panel shows that goods
                // model. specialId keeps the talisman id for the sale and decompose pages.
                talismanDetail.Add(new BagIds() { goodsId = talismanList[i].goodId, specialId = talismanList[i].talismanId });
            }
            return talismanDetail;
        }

        //物品
        private void SortGoods()
        {
            // Sorts by the goods type's weight from high to low, then by goodsId from low to high.
            // For example, type weights 10 and 5 put the weight-10 goods first; equal weights put
            // goodsId 1001 before 1002.
            m_goodsIdList.Sort(delegate (BagIds a, BagIds b)
            {
                DictGoods.Model goodsA = Goods.GetGoodsModel(a.goodsId);
                DictGoodsType.Model goodsResTypeA = null;
                if (goodsA != null)
                {
                    goodsResTypeA = Goods.GetGoodsTypeModel((DictGoodsTypeEnum)goodsA.goodsTypeId);
                }

                DictGoods.Model goodsB = Goods.GetGoodsModel(b.goodsId);
                DictGoodsType.Model goodsResTypeB = null;
                if (goodsB != null)
                {
                    goodsResTypeB = Goods.GetGoodsTypeModel((DictGoodsTypeEnum)goodsB.goodsTypeId);
                }

                if (goodsResTypeA != null && goodsResTypeB != null && goodsA != null && goodsB != null)
                {
                    if (goodsResTypeB.weight != goodsResTypeA.weight)
                    {
                        return goodsResTypeB.weight - goodsResTypeA.weight;
                    }
                    else
                    {
                        return goodsA.goodsId - goodsB.goodsId;
                    }
                }

                // When either side lacks a goods model or a type model, the comparer returns 1
                // without comparing anything else.
                return 1;
            });
        }

        //分组
        private void GroupGoods()
        {
            // All four category lists and m_AllIds are created new on each call, so entries from
            // an earlier call never remain.
            m_AllIds = new List<BagIds>();
            m_MaterialIds = new List<BagIds>();
            m_ConsumIds = new List<BagIds>();
            m_PropIds = new List<BagIds>();
            m_EquipUpIds = new List<BagIds>();

            // Copies the sorted goods before talismans are appended; InitGoods appends those
            // afterwards.
            m_AllIds.AddRange(m_goodsIdList);
            for (int i = 0; i < m_goodsIdList.Count; i++)
            {
                DictGoods.Model goodModel = Goods.GetGoodsModel(m_goodsIdList[i].goodsId);
                if (goodModel != null)
                {
                    var goodType = Goods.GetGoodsTypeModel((DictGoodsTypeEnum)goodModel.goodsTypeId);
                    if (goodType != null)
                    {
                        // The type model's bagType string chooses the bucket. Goods whose string
                        // matches none of the four cases, or that have no goods or type model,
                        // appear only under ALL.
                        switch (goodType.bagType)
                        {
                            case "material":
                                m_MaterialIds.Add(m_goodsIdList[i]);
                                break;
                            case "consum":
                                m_ConsumIds.Add(m_goodsIdList[i]);
                                break;
                            case "prop":
                                m_PropIds.Add(m_goodsIdList[i]);
                                break;
                            case "equip":
                                m_EquipUpIds.Add(m_goodsIdList[i]);
                                break;
                        }
                    }

                }

            }
        }


        #endregion

        #region 事件处理
        /// <summary>
        /// 选中物品，初始化右侧显示界面
        /// </summary>
        public void InitSelectedInfo()
        {
            // InitText runs first and hides the use and sale labels; the steps below show the
            // correct variants again.
            InitText();
            DictGoods.Model goodsModel = Goods.GetGoodsModel(m_CurSelectedId.goodsId);
            if (goodsModel == null)
            {
                // An id with no goods model, such as the default BagIds from an empty list, hides
                // the whole detail panel and skips the button setup.
                m_ScreenRight.SetActive(false);
                return;
            }
            m_ScreenRight.SetActive(true);
            // Wraps the name in an NGUI color tag built from the goods color, closed by [-].
            m_NameLb.text = "[" + UICommon.GetGoodsColor(m_CurSelectedId.goodsId) + "]" + goodsModel.goodsName + "[-]";
            // Removes the previous icon before creating a new one, so selections do not stack
            // icons.
            UITools.CleanParentChlid(m_SelectedIcon.gameObject);
            GoodsIcon icon = IconFact.CreateGoodsIcon(m_CurSelectedId.goodsId);
            UITools.AddChildAutoDepth(icon.gameObject, m_SelectedIcon);
            icon.SetSize(ICON_SIZE, ICON_SIZE);
            // The owned count is shown only when it is above 0; otherwise the label is blanked.
            if (GoodsManager.Instance.GetGoodsNum(m_CurSelectedId.goodsId) > 0)
            {
                m_HaveNumLb.text = LanguageManager.Instance.GetText("common", "have") + GoodsManager.Instance.GetGoodsNum(m_CurSelectedId.goodsId) + LanguageManager.Instance.GetText("common", "piece");
            }
            else
            {
                m_HaveNumLb.text = string.Empty;
            }
            m_DesLb.text = goodsModel.desc;
            m_Price.text = goodsModel.sellPrice.ToString();
            // Sellable goods: the sale button is enabled and shown in color, its normal label is
            // shown, and the coin or pawn-ticket icon is shown to match the price type. Each icon
            // is active only when the type matches it.
            if (GoodsManager.Instance.IsCanSale(m_CurSelectedId.goodsId))
            {
                m_CanSaleObj.SetActive(true);
                m_CanNotSaleLb.gameObject.SetActive(false);
                UIButton btn = m_SaleBtn.GetComponent<UIButton>();
                if (btn)
                {
                    btn.enabled = true;
                }
                UITools.GrayObj(m_SaleBtn.gameObject, false);
                m_graySaleBtn.gameObject.SetActive(false);
                m_SaleBtnLb.gameObject.SetActive(true);

                GameObject gold = UITools.GetChild(m_CanSaleObj, "Coin");
                GameObject pledgeTicket = UITools.GetChild(m_CanSaleObj, "DianDangQuan");
                GoodsSellEnum sellType = GoodsManager.Instance.GetGoodsPriceType(m_CurSelectedId.goodsId);
                gold.SetActive(sellType == GoodsSellEnum.Gold);
                pledgeTicket.SetActive(sellType == GoodsSellEnum.PawnTicket);
            }
            else
            {
                // Goods that cannot be sold show the "cannot sell" text, hide the price block, and
                // disable and gray the sale button with its gray label.
                m_CanNotSaleLb.gameObject.SetActive(true);
                m_CanSaleObj.SetActive(false);
                UIButton btn = m_SaleBtn.GetComponent<UIButton>();
                if (btn)
                {
                    btn.enabled = false;
                }
                UITools.GrayObj(m_SaleBtn.gameObject, true);
                m_graySaleBtn.gameObject.SetActive(true);
                m_SaleBtnLb.gameObject.SetActive(false);
            }

            // Runs last, because SetUseBtn is what shows one of the use labels that InitText hid.
            InitUseOrCombinBtn();
        }


        /// <summary>
        /// 底部按钮文本初始化
        /// </summary>
        public void InitText()
        {
            // Sets the texts for every bottom button and hides both the normal and the gray
            // variant of the use and sale labels. Later steps show only the variant that applies.
            m_CanNotSaleLb.text = LanguageManager.Instance.GetText("bag", "cannotSale");
            m_UseBtnLb.text = LanguageManager.Instance.GetText("bag", "use");
            m_SaleBtnLb.text = LanguageManager.Instance.GetText("bag", "sale");
            m_CombineBtnLb.text = LanguageManager.Instance.GetText("bag", "combine");
            m_graySaleBtn.text = LanguageManager.Instance.GetText("bag", "sale");
            m_grayUseBtn.text = LanguageManager.Instance.GetText("bag", "use");
            m_UseBtnLb.gameObject.SetActive(false);
            m_grayUseBtn.gameObject.SetActive(false);
            m_SaleBtnLb.gameObject.SetActive(false);
            m_graySaleBtn.gameObject.SetActive(false);
        }

        /// <summary>
        /// 设置使用按钮文本
        /// </summary>
        /// <param name="type"></param>
        public void SetUseBtnTxt(GOODS_USE_TYPE type)
        {
            // The normal and gray use labels always get the same text. The two talisman cases have
            // their own words; every other type shows the general use text.
            switch (type)
            {
                case GOODS_USE_TYPE.TALISMAN_COMBINE:
                    m_UseBtnLb.text = LanguageManager.Instance.GetText("bag", "combine");
                    m_grayUseBtn.text = LanguageManager.Instance.GetText("bag", "combine");
                    break;
                case GOODS_USE_TYPE.TALISMAN_DECOMPOSE:
                    m_UseBtnLb.text = LanguageManager.Instance.GetText("bag", "decompose");
                    m_grayUseBtn.text = LanguageManager.Instance.GetText("bag", "decompose");
                    break;
                default:
                    m_UseBtnLb.text = LanguageManager.Instance.GetText("bag", "useSpace");
                    m_grayUseBtn.text = LanguageManager.Instance.GetText("bag", "useSpace");
                    break;
            }
        }


        /// <summary>
        /// 根据类型设置使用按钮是否可点击
        /// </summary>
        /// <param name="type"></param>
        public void SetUseBtn(GOODS_USE_TYPE type)
        {
            // Starts locked, so a type missing from the switch logs a warning and leaves the use
            // button disabled.
            bool isUnlock = false;
            switch (type)
            {
                case GOODS_USE_TYPE.HERO_QUALITY_UP:
                    isUnlock = ModuleManager.Instance.IsUnlock(DictModuleEnum.HERO_BREAK);
                    break;
                case GOODS_USE_TYPE.HERO_LEVEL_UP:
                    isUnlock = ModuleManager.Instance.IsUnlock(DictModuleEnum.HERO_UP);
                    break;
                case GOODS_USE_TYPE.RIDE_LEVEL_UP:
                    isUnlock = ModuleManager.Instance.IsUnlock(DictModuleEnum.MOUNT_UP);
                    break;
                case GOODS_USE_TYPE.RIDE_QUALITY_UP:
                    isUnlock = ModuleManager.Instance.IsUnlock(DictModuleEnum.MOUNT_BREAK);
                    break;
                case GOODS_USE_TYPE.EQUIP_LEVEL_UP:
                case GOODS_USE_TYPE.EQUIP_QUALITY_UP:
                case GOODS_USE_TYPE.EQUIP_STAR_UP:
                    isUnlock = ModuleManager.Instance.IsUnlock(DictModuleEnum.HERO_EQUIP);
                    break;
                case GOODS_USE_TYPE.GIFT_BAG:
                    isUnlock = true;
                    break;
                case GOODS_USE_TYPE.HERO_PROP:
                case GOODS_USE_TYPE.HERO_REPLACE_PROP:
                    // Both the hero star module and the hero module must be unlocked.
                    isUnlock = ModuleManager.Instance.IsUnlock(DictModuleEnum.HERO_STAR) && ModuleManager.Instance.IsUnlock(DictModuleEnum.HERO);
                    break;
                case GOODS_USE_TYPE.TITLE_LEVEL_UP:
                    isUnlock = true;
                    break;
                case GOODS_USE_TYPE.PHYSICAL_POWER:
                    isUnlock = true;
                    break;
                case GOODS_USE_TYPE.CHONGXUE_UP:
                    isUnlock = ModuleManager.Instance.IsUnlock(DictModuleEnum.Meridians);
                    break;
                case GOODS_USE_TYPE.CHOSE_ONE_BOX:
                    isUnlock = true;
                    break;
                case GOODS_USE_TYPE.OPINION_GIFT:
                    isUnlock = ModuleManager.Instance.IsUnlock(DictModuleEnum.HERO_LIST);
                    break;
                case GOODS_USE_TYPE.RIDE_CUSTOM:
                    isUnlock = ModuleManager.Instance.IsUnlock(DictModuleEnum.MOUNT_UNREAL);
                    break;
                case GOODS_USE_TYPE.HERO_CONSCRIBE:
                    isUnlock = ModuleManager.Instance.IsUnlock(DictModuleEnum.LOTTERY);
                    break;
                case GOODS_USE_TYPE.COUNTRY_RECHOICE:
                    isUnlock = ModuleManager.Instance.IsUnlock(DictModuleEnum.COUNTRY);
                    break;
                case GOODS_USE_TYPE.PLAYER_TOP_NAME:
                    isUnlock = true;
                    break;
                case GOODS_USE_TYPE.TALISMAN_COMBINE:
                case GOODS_USE_TYPE.TALISMAN_DECOMPOSE:
                case GOODS_USE_TYPE.TALISMAN_REBUILD:
                case GOODS_USE_TYPE.TALISMAN_RESET:
                case GOODS_USE_TYPE.TALISMAN_EQUIP:
                case GOODS_USE_TYPE.TALISMAN_CHANGE:
                case GOODS_USE_TYPE.TALISMAN_UP:
                    isUnlock = ModuleManager.Instance.IsUnlock(DictModuleEnum.TALISMAN);
                    break;
                default:
                    LogFact.Inst().LogWarning("not have the using type");
                    break;
            }
            // The enabled state, gray look and label variant change only when a UIButton component
            // exists; without one, both use labels stay hidden from InitText.
            UIButton btn = m_UseBtn.GetComponent<UIButton>();
            if (isUnlock)
            {
                if (btn)
                {
                    btn.enabled = true;
                    UITools.GrayObj(m_UseBtn.gameObject, false);
                    m_UseBtnLb.gameObject.SetActive(true);
                    m_grayUseBtn.gameObject.SetActive(false);
                }
            }
            else
            {
                if (btn)
                {
                    btn.enabled = false;
                    UITools.GrayObj(m_UseBtn.gameObject, true);
                    m_UseBtnLb.gameObject.SetActive(false);
                    m_grayUseBtn.gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// 显示使用/合成按钮
        /// </summary>
        private void InitUseOrCombinBtn()
        {
            // Hero goods show Use when the linked hero is already owned or no hero is linked (id
            // 0), and Combine otherwise. Every other type shows Use.
            GOODS_USE_TYPE type = GoodsManager.Instance.GetGoodsUseType(m_CurSelectedId.goodsId);
            switch (type)
            {
                case GOODS_USE_TYPE.HERO_PROP:
                    int canSummonHeroId = Goods.GetGoodsCanSummonHeroId(m_CurSelectedId.goodsId);
                    if (HeroManager.Instance.IsOwnHero(canSummonHeroId) || canSummonHeroId == 0)
                    {
                        m_UseBtn.SetActive(true);
                        m_CombineBtn.SetActive(false);
                    }
                    else
                    {
                        m_UseBtn.SetActive(false);
                        m_CombineBtn.SetActive(true);
                    }
                    break;
                default:
                    m_CombineBtn.SetActive(false);
                    m_UseBtn.SetActive(true);
                    break;
            }

            // Runs even when the use button is hidden, so its enabled state and label are always
            // set for the current type.
            SetUseBtn(type);
            SetUseBtnTxt(type);
        }



        /// <summary>
        /// icon的点击事件
        /// </summary>
        /// <param name="id"></param>
        private void OnClickGood(int id, BackpackIcon icon)
        {
            // Clicks on slots whose icon has GoodId 0 are ignored, and the current selection
            // stays.
            if (icon.GoodId == 0)
            {
                return;
            }

            // The old highlight is cleared before the new icon is stored, so only one icon is
            // marked.
            m_curSelectedIcon.IsSelected = false;
            icon.IsSelected = true;
            m_curSelectedIcon = icon;
            // Assigning through the setter redraws the detail panel for the clicked entry,
            // including its talisman id.
            CurSelectedId = new BagIds { goodsId = icon.GoodId, specialId = icon.SpecialId };

        }
        /// <summary>
        /// 按照不同类型显示的物品id
        /// </summary>
        /// <param name="goodIds"></param>
        private void InitScreenShowWithList(List<BagIds> goodIds)
        {
            // Copies the entries instead of keeping the list reference, so a later Clear here does
            // not empty the category list. An empty source hides the detail panel.
            m_goodsIdList.Clear();
            if (goodIds.Count <= 0)
            {
                m_ScreenRight.SetActive(false);
            }
            else
            {
                m_goodsIdList.AddRange(goodIds);
                m_ScreenRight.SetActive(true);
            }
        }

        /// <summary>
        /// 刷新背包里的物品
        /// </summary>
        private void RefreshRows(bool resetPosition = true)
        {
            // Passes the new row count and the reset flag to the loop view. Tab changes use the
            // default true; OnCoverPageRemove passes false.
            m_scrollViewLoop.Reset(RowAmount, resetPosition);
        }


        public void ShowAll(UIToggle toggle)
        {
            // A toggle switch changes two toggles' values; only the handler whose toggle turned on
            // acts, so each switch rebuilds the list once.
            if (toggle.value == true)
            {
                m_Type = BagType.ALL;
                SetBagListByType();
            }
        }

        /// <summary>
        /// 显示装备
        /// </summary>
        /// <param name="toggle"></param>
        public void ShowEquip(UIToggle toggle)
        {
            if (toggle.value == true)
            {
                m_Type = BagType.EQUIP;
                SetBagListByType();
            }
        }

        /// <summary>
        /// 显示材料
        /// </summary>
        /// <param name="toggle"></param>
        public void ShowMaterial(UIToggle toggle)
        {
            if (toggle.value == true)
            {
                m_Type = BagType.MATERIAL;
                SetBagListByType();
            }
        }

        /// <summary>
        /// 显示道具
        /// </summary>
        /// <param name="toggle"></param>
        public void ShowProp(UIToggle toggle)
        {
            if (toggle.value == true)
            {
                m_Type = BagType.PROP;
                SetBagListByType();
            }
        }

        /// <summary>
        /// 显示消耗品
        /// </summary>
        /// <param name="toggle"></param>
        public void ShowConsumble(UIToggle toggle)
        {
            if (toggle.value == true)
            {
                m_Type = BagType.CONSUME;
                SetBagListByType();
            }
        }

        /// <summary>
        /// 显示法宝
        /// </summary>
        public void ShowTalisman(UIToggle toggle)
        {
            if (toggle.value == true)
            {
                m_Type = BagType.TALISMAN;
                SetBagListByType();
            }
        }

        #endregion
        #region SaleOrBuy

        /// <summary>
        /// 点击出售按钮,弹出窗提示是否可出售
        /// </summary>
        public void OnClickSale()
        {
            // Talismans, goods of type baowu, skip the sell box and open the talisman decompose
            // and sale page with the talisman id from specialId.
            DictGoods.Model goodsModel = DictDataManager.Instance.dictGoods.GetModel(m_CurSelectedId.goodsId);
            if (goodsModel != null && goodsModel.goodsTypeId == (int)DictGoodsTypeEnum.baowu)
            {
                UIPageManager.Instance.OpenPage("Talisman/UITalismanDecomposeAndSalePage", m_CurSelectedId.specialId.ToString(), true);
                return;
            }

            // Goods flagged for a tip ask for confirmation first; the sell page opens only when
            // the box reports true.
            if (Goods.IsShowSaleTipBox(m_CurSelectedId.goodsId))
            {
                string btnText1 = LanguageManager.Instance.GetText("common", "OKSpace");
                string btnText2 = LanguageManager.Instance.GetText("common", "cancelSpace");
                string title = LanguageManager.Instance.GetText("common", "notice");
                // The quality color and name are both read from the goods model for the
                // confirmation text.
                string rankStr = UICommon.GetGoodsQuaColor(Goods.GetGoodsModel(m_CurSelectedId.goodsId).goodsQualityId);
                string goodsName = string.Format("[{0}]{1}[-]", rankStr, Goods.GetGoodsModel(m_CurSelectedId.goodsId).goodsName);
                string text = string.Format(LanguageManager.Instance.GetText("bag", "isSale"), goodsName);

                BoxManager.intance.CreateTextTipWithTitle(btnText1, btnText2, title, text, (bool isDone) =>
                {
                    if (isDone)
                    {
                        OnOpenSellPage();
                    }
                });
            }
            else
            {
                OnOpenSellPage();
            }
        }
        //出售确认回调方法
        private void SellTalisman(bool isDone)
        {
            // Finds the first unequipped talisman with the selected goods id rather than using
            // specialId, then asks GoodsManager to sell it, with results going to
            // TalismanOperatorCallBack.
            if (isDone)
            {
                TalismanData data = GetGoodsTalismanData(m_CurSelectedId.goodsId);
                if (data != null)
                {
                    GoodsManager.Instance.SellTalisman(data.talismanId, new LogicDelegate(TalismanOperatorCallBack));
                }
            }
        }

        private void DecomposeTalisman(bool isDone)
        {
            if (isDone)
            {
                // Same lookup as SellTalisman, followed by a decompose request that reports to the
                // same callback.
                TalismanData data = GetGoodsTalismanData(m_CurSelectedId.goodsId);
                if (data != null)
                {
                    GoodsManager.Instance.DecomposeTalisman(data.talismanId, new LogicDelegate(TalismanOperatorCallBack));
                }
            }
        }

        private TalismanData GetGoodsTalismanData(int goodsId)
        {
            // Returns the first unequipped talisman whose goodId matches, in dictionary
            // enumeration order, or null when none matches.
            Dictionary<long, TalismanData> talismanDicts = TalismanManager.Instance.dataList;
            foreach (var talisman in talismanDicts)
            {
                if (talisman.Value.equippedHeroId == 0 && talisman.Value.goodId == goodsId)
                {
                    return talisman.Value;
                }
            }
            return null;
        }

        public void TalismanOperatorCallBack(int errorCode, object extraObj, object customObj)
        {
            // An error code of 0 means success. Rewards, if the extra object is a non-empty list,
            // are shown in a popup, then the bag reloads and the first entry of the current tab is
            // selected.
            if (errorCode == 0)
            {
                List<Reward> rewardList = extraObj as List<Reward>;
                if (rewardList != null && rewardList.Count > 0)
                {
                    BoxManager.intance.CreatGetRewardPage(rewardList);
                }
                RefreshScreenShow();
            }
        }

        /// <summary>
        /// 打开出售界面
        /// </summary>
        public void OnOpenSellPage()
        {
            // Opens the shared use-or-sale box. type=1 asks for sale mode, and the goods id goes
            // in the parameter string.
            UIBagUseOrSaleBox useOrSaleBox = UIPageManager.Instance.OpenPage("Bag/UIBagUseOrSaleBox", "type=1&&goodId=" + m_CurSelectedId.goodsId, true) as UIBagUseOrSaleBox;
        }

        /// <summary>
        /// 点击使用按钮
        /// </summary>
        public void OnClickUse()
        {
            //先判断需要玩家等级是否满足
            if (Goods.GetGoodsModel(m_CurSelectedId.goodsId).uselevel > UserManager.Instance.CurPlayer.Level)
            {
                // Stops with a message when the goods' use level is higher than the player's
                // level; no use page opens.
                string ExpressionNOTEnoughText = string.Format(LanguageManager.Instance.GetText("bag", "playerUseLevelLimit"), Goods.GetGoodsModel(m_CurSelectedId.goodsId).uselevel);
                BoxManager.intance.CreatPopMsgBox(ExpressionNOTEnoughText);
                return;
            }
            // Dispatches on the same use type that decided the button text and lock state.
            GOODS_USE_TYPE type = GoodsManager.Instance.GetGoodsUseType(m_CurSelectedId.goodsId);
            switch (type)
            {
                case GOODS_USE_TYPE.HERO_LEVEL_UP:
                    OnOpenHeroLevelUpPage();
                    break;
                case GOODS_USE_TYPE.HERO_QUALITY_UP:
                    OnOpenHeroQualityUpPage();
                    break;
                case GOODS_USE_TYPE.EQUIP_LEVEL_UP:
                case GOODS_USE_TYPE.EQUIP_QUALITY_UP:
                case GOODS_USE_TYPE.EQUIP_STAR_UP:
                    OnOpenEquipUpPage();
                    break;
                case GOODS_USE_TYPE.RIDE_QUALITY_UP:
                    OnOpenRideQualityUpPage();
                    break;
                case GOODS_USE_TYPE.RIDE_LEVEL_UP:
                    OnOpenRideLevelUpPage();
                    break;
                case GOODS_USE_TYPE.GIFT_BAG:
                case GOODS_USE_TYPE.PHYSICAL_POWER:
                case GOODS_USE_TYPE.PLAYER_TOP_NAME:
                    OnOpenUseBagPage();
                    break;
                case GOODS_USE_TYPE.HERO_PROP:
                    // Passes the hero linked to the goods, so the star-up page can target that
                    // hero when the player owns it.
                    int canSummonHeroId = Goods.GetGoodsCanSummonHeroId(m_CurSelectedId.goodsId);
                    OnOpenHeroStarUpPage(canSummonHeroId);
                    break;
                case GOODS_USE_TYPE.HERO_REPLACE_PROP:
                    OnOpenHeroReplaceStarUpPage();
                    break;
                case GOODS_USE_TYPE.TITLE_LEVEL_UP:
                    OnOpenTitlePage();
                    break;
                case GOODS_USE_TYPE.CHONGXUE_UP:
                    OnOpenChongXueUpPage();
                    break;
                case GOODS_USE_TYPE.CHOSE_ONE_BOX:
                    OnOpenChooseOneBoxPage();
                    break;
                case GOODS_USE_TYPE.OPINION_GIFT:
                    OnOpenHeroList();
                    break;
                case GOODS_USE_TYPE.RIDE_CUSTOM:
                    OnOpenRideCustomPage();
                    break;
                case GOODS_USE_TYPE.HERO_CONSCRIBE:
                    OnOpenHeroLottery();
                    break;
                case GOODS_USE_TYPE.COUNTRY_RECHOICE:
                    OnOpenCountryReChoice();
                    break;
                case GOODS_USE_TYPE.TALISMAN_COMBINE:
                    OnOpenTalismanCombine();
                    break;
                case GOODS_USE_TYPE.TALISMAN_DECOMPOSE:
                    OnOpenTalismanDecompose();
                    break;
                case GOODS_USE_TYPE.TALISMAN_REBUILD:
                    OnOpenTalismanRebuild();
                    break;
                case GOODS_USE_TYPE.TALISMAN_RESET:
                    OnOpenTalismanReset();
                    break;
                case GOODS_USE_TYPE.TALISMAN_CHANGE:
                    OnOpenTalismanChange();
                    break;
                case GOODS_USE_TYPE.TALISMAN_EQUIP:
                    OnOpenTalismanEquip();
                    break;
                case GOODS_USE_TYPE.TALISMAN_UP:
                    OnOpenTalismanUp();
                    break;
                default:
                    LogFact.Inst().LogWarning("not have the using type");
                    break;
            }
        }

        /// <summary>
        /// 点击合成
        /// </summary>
        public void OnClickCombine()
        {
            // If the linked hero can be summoned, the hero list page opens with type=2. Otherwise
            // a source box for the goods opens.
            int heroId = Goods.GetGoodsCanSummonHeroId(m_CurSelectedId.goodsId);
            if (HeroManager.Instance.IsCanSummonHero(heroId))
            {
                UIPageManager.Instance.OpenPage("ZhenRong/AllHeroShowPage", "type=2", true);
            }
            else
            {
                UIBagSourceBox bagSourceBox = UIPageManager.Instance.OpenPage("Bag/UIBagSourceBox", "goodId=" + m_CurSelectedId.goodsId, true) as UIBagSourceBox;
            }
        }
        #endregion
        #region OpenPages
        //可自动定位的升级方法
        /// <summary>
        /// 侠客突破
        /// </summary>
        public void OnOpenHeroQualityUpPage()
        {
            List<Hero> heroList = HeroManager.Instance.GetHeros();
            // The target is the first hero in the player's list. The request is stored with the
            // page-opening manager, and the bag then closes.
            int heroId = heroList[0].Id;
            List<int> param = new List<int>();
            param.Add(heroId);
            UIPageNeedOpenManager.Instance.SetNeedToPageData(NeedUpType.BreakHero, param);
            Close();
        }
        /// <summary>
        /// 侠客升级
        /// </summary>
        public void OnOpenHeroLevelUpPage()
        {
            List<Hero> heroList = HeroManager.Instance.GetHeros();
            int heroId = heroList[0].Id;
            List<int> param = new List<int>();
            param.Add(heroId);
            UIPageNeedOpenManager.Instance.SetNeedToPageData(NeedUpType.UPHERO, param);
            Close();
        }
        /// <summary>
        /// 坐骑突破
        /// </summary>
        public void OnOpenRideQualityUpPage()
        {
            // Ride pages hide the bag instead of closing it. The type parameter chooses the tab: 1
            // for quality up, 0 for level up and 2 for custom.
            base.gameObject.SetActive(false);
            UIRidePage ridePage = UIPageManager.Instance.OpenPage("Ride/UIRidePage", "type=1", true) as UIRidePage;
        }
        /// <summary>
        /// 坐骑升级
        /// </summary>
        public void OnOpenRideLevelUpPage()
        {
            base.gameObject.SetActive(false);
            UIRidePage ridePage = UIPageManager.Instance.OpenPage("Ride/UIRidePage", "type=0", true) as UIRidePage;
        }
        /// <summary>
        /// 坐骑自选
        /// </summary>
        public void OnOpenRideCustomPage()
        {
            base.gameObject.SetActive(false);
            UIRidePage ridePage = UIPageManager.Instance.OpenPage("Ride/UIRidePage", "type=2", true) as UIRidePage;
        }
        /// <summary>
        /// 侠客装备升级
        /// </summary>
        public void OnOpenEquipUpPage()
        {
            List<Hero> heroList = HeroManager.Instance.GetHeros();
            int heroId = heroList[0].Id;
            List<int> param = new List<int>();
            param.Add(heroId);
            // Equipment upgrades also target the first hero in the list, with NeedUpType.Equip.
            UIPageNeedOpenManager.Instance.SetNeedToPageData(NeedUpType.Equip, param);
            Close();
        }
        /// <summary>
        /// 礼包
        /// </summary>
        public void OnOpenUseBagPage()
        {
            // The same box as the sell page, opened with type=0 for the use mode.
            UIBagUseOrSaleBox useOrSaleBox = UIPageManager.Instance.OpenPage("Bag/UIBagUseOrSaleBox", "type=0&&goodId=" + m_CurSelectedId.goodsId, true) as UIBagUseOrSaleBox;
        }
        /// <summary>
        /// 侠客升星
        /// </summary>
        public void OnOpenHeroStarUpPage(int openHeroId)
        {
            List<Hero> heroList = HeroManager.Instance.GetHeros();
            int heroId = heroList[0].Id;
            // Uses the first hero by default, or the hero linked to the goods when the player
            // already owns it.
            if (HeroManager.Instance.IsOwnHero(openHeroId))
            {
                heroId = openHeroId;
            }
            List<int> param = new List<int>();
            param.Add(heroId);
            UIPageNeedOpenManager.Instance.SetNeedToPageData(NeedUpType.StarHero, param);
            Close();
        }
        /// <summary>
        /// 替换侠客升星
        /// </summary>
        public void OnOpenHeroReplaceStarUpPage()
        {
            List<Hero> heroList = HeroManager.Instance.GetHeros();
            int heroId = heroList[0].Id;
            List<int> param = new List<int>();
            param.Add(heroId);
            // Unlike OnOpenHeroStarUpPage, this always targets the first hero in the list.
            UIPageNeedOpenManager.Instance.SetNeedToPageData(NeedUpType.StarHero, param);
            Close();
        }
        /// <summary>
        /// 称号升级
        /// </summary>
        public void OnOpenTitlePage()
        {
            // Hides the bag and lets TitlePage create its own page.
            base.gameObject.SetActive(false);
            TitlePage.CreatTitlePage();
        }
        /// <summary>
        /// 冲穴
        /// </summary>
        public void OnOpenChongXueUpPage()
        {
            List<Hero> heroList = HeroManager.Instance.GetHeros();
            int heroId = heroList[0].Id;
            List<int> param = new List<int>();
            param.Add(heroId);
            // Sends the BreakHero request, the same one as hero quality up, for the first hero.
            UIPageNeedOpenManager.Instance.SetNeedToPageData(NeedUpType.BreakHero, param);
            Close();
        }
        /// <summary>
        /// 选择礼包
        /// </summary>
        public void OnOpenChooseOneBoxPage()
        {
            // Opens the choose-one gift page with the selected goods id.
            UIPageManager.Instance.OpenPage("Bag/UIBagUseGiftBoxPage", "goodId=" + m_CurSelectedId.goodsId, true);
        }

        /// <summary>
        /// 自选侠客
        /// </summary>
        public void OnOpenHeroList()
        {
            // Opens the title page with type=2.
            UIPageManager.Instance.OpenPage("Title/TitlePage", "type=2", true);
        }

        //祈愿卷
        public void OnOpenHeroLottery()
        {
            // Hands off to the lottery page's own loader with 0.
            UILotteryPage.SendSerGetData(0);
        }

        //国家卷
        public void OnOpenCountryReChoice()
        {
            UIReChoiceCountry.OpenReChoiceCountryPage();
        }

        public override void OnCoverPageRemove(UIPage coverPage)
        {
            base.OnCoverPageRemove(coverPage);
            // After the gift page or the use-or-sale box closes: if some of the selected goods
            // remain, the panel is redrawn and the lists rebuilt while keeping the selection;
            // otherwise the lists are rebuilt and the first entry is selected. The bag is then
            // shown again, which undoes any earlier hide.
            if (coverPage.Name == "Bag/UIBagUseGiftBoxPage" || coverPage.Name == "Bag/UIBagUseOrSaleBox")
            {
                if (GoodsManager.Instance.GetGoodsNum(m_CurSelectedId.goodsId) > 0)
                {
                    // Redraws the panel for the same id first, so the owned count shown reflects
                    // the new quantity.
                    Refresh();
                    InitGoods();
                    SetShowListByType();
                    // Passes false so the rows refresh without the reset a tab change uses.
                    RefreshRows(false);
                }
                else
                {
                    RefreshScreenShow();
                }
                base.gameObject.SetActive(true);
            }
            // Closing the talisman compound page triggers a full reload, because talismans may
            // have been consumed or created.
            if (coverPage.name == "Talisman/UITalismanCompoundPage")
            {
                RefreshScreenShow();
            }
        }
        /// <summary>
        /// 刷新界面
        /// </summary>
        public void RefreshScreenShow()
        {
            // Rebuilds every list from current player data, then reapplies the active tab, which
            // selects its first entry and resets the rows.
            InitGoods();
            SetBagListByType();
        }
        //刷新界面
        private void Refresh()
        {
            // Assigns the field back through the setter only to rerun InitSelectedInfo.
            CurSelectedId = m_CurSelectedId;
        }
        /// <summary>
        /// 根据物品类型，刷新界面
        /// </summary>
        private void SetBagListByType()
        {
            // Order matters: the displayed list is filled first, then the first entry is selected
            // from it, then the row count is recomputed from it.
            SetShowListByType();
            ResetSelection();
            RefreshRows();
        }
        /// <summary>
        /// 根据物品类型，设置要显示的列表
        /// </summary>
        private void SetShowListByType()
        {
            // Each tab copies its prebuilt list. TALISMAN reads m_TalismanIds, which is filled in
            // InitGoods, not in GroupGoods.
            switch (m_Type)
            {
                case BagType.ALL:
                    InitScreenShowWithList(m_AllIds);
                    break;
                case BagType.CONSUME:
                    InitScreenShowWithList(m_ConsumIds);
                    break;
                case BagType.EQUIP:
                    InitScreenShowWithList(m_EquipUpIds);
                    break;
                case BagType.MATERIAL:
                    InitScreenShowWithList(m_MaterialIds);
                    break;
                case BagType.PROP:
                    InitScreenShowWithList(m_PropIds);
                    break;
                case BagType.TALISMAN:
                    InitScreenShowWithList(m_TalismanIds);
                    break;
            }
        }

        #region Talisman
        // 合成法宝
        public void OnOpenTalismanCombine()
        {
            // Compose is opened through TalismanManager instead of by page path.
            TalismanManager.Instance.OpenComposePage();
        }
        //分解法宝
        public void OnOpenTalismanDecompose()
        {
            // Passes the talisman id from specialId as the page parameter.
            UIPageManager.Instance.OpenPage("Talisman/UITalismanDecomposeAndSalePage", m_CurSelectedId.specialId.ToString(), true);
        }
        //洗炼法宝
        public void OnOpenTalismanRebuild()
        {
            // The talisman page's type parameter chooses the tab: 1 equip, 2 reset, 3 rebuild, 4
            // change, 5 upgrade.
            UIPageManager.Instance.OpenPage("Talisman/UITalismanPage", "type=3", true);
        }
        //重置法宝洗炼属性
        public void OnOpenTalismanReset()
        {
            UIPageManager.Instance.OpenPage("Talisman/UITalismanPage", "type=2", true);
        }
        //装备法宝
        public void OnOpenTalismanEquip()
        {
            UIPageManager.Instance.OpenPage("Talisman/UITalismanPage", "type=1", true);
        }
        //更换法宝
        public void OnOpenTalismanChange()
        {
            UIPageManager.Instance.OpenPage("Talisman/UITalismanPage", "type=4", true);
        }
        //升级法宝
        public void OnOpenTalismanUp()
        {
            UIPageManager.Instance.OpenPage("Talisman/UITalismanPage", "type=5", true);
        }
        #endregion
        #endregion
    }
}

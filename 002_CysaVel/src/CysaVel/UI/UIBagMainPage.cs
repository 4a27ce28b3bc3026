/*
 * Runs the backpack page. It reads the player's owned goods and unequipped talismans, sorts them
 * by item-type weight and splits them into category lists. It fills an icon grid with the chosen
 * list while a side panel shows the selected item's name, count, description, price and sale and
 * use buttons. Opening calls Init, which builds the talisman list, draws the ALL list and then
 * fills the category lists that the tab toggles later redraw. The grid is filled in stages: the
 * first 25 cells at once, the rest in batches of five per frame through coroutines, then talisman
 * cells (ALL only) and blank padding cells. Selection changes go through the CurSelectedId setter,
 * which redraws the side panel, and after talisman operations or certain covering pages close,
 * RefreshScreenShow rereads the bag and redraws the current tab.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CysaVel;

namespace CysaVel.UI
{
    public class UIBagMainPage : UIPage
    {

        /// <summary>
        /// Tab categories. m_Type holds the active one so refreshes redraw the same list, and ALL
        /// is the only one that also appends talisman cells. ALL is the enum's zero value, so a new
        /// instance starts on it.
        /// </summary>
        public enum BagType
        {
            ALL,
            EQUIP,
            MATERIAL,
            PROP,
            CONSUME

        }
        #region UI

        /// <summary>
        /// Width and height passed to SetSize for every grid cell and for the large icon in the
        /// selected-item panel.
        /// </summary>
        private const float ICON_SIZE = 95f;

        public List<UIToggle> m_Toggles;

        /// <summary>
        /// Icon grid. Its maxPerLine and cellHeight drive the cell-count arithmetic in InitGrid,
        /// and its child count is used to name each new cell.
        /// </summary>
        public UIGrid m_Grid;
        public UIScrollView m_ScrollView;


        /// <summary>
        /// Parent for the single large icon of the selected item. It is emptied and refilled on
        /// each selection.
        /// </summary>
        public UIWidget m_SelectedIcon;
        public UILabel m_NameLb;
        public UILabel m_HaveNumLb;
        public UILabel m_DesLb;
        public UILabel m_Price;
        public UILabel m_SaleBtnLb;
        public UILabel m_UseBtnLb;

        /// <summary>
        /// Gray caption variants, each shown instead of its normal label when the matching button
        /// is disabled.
        /// </summary>
        public UILabel m_graySaleBtn;
        public UILabel m_grayUseBtn;
        public UILabel m_CombineBtnLb;

        /// <summary>
        /// Button objects whose UIButton components are enabled or disabled, and the objects
        /// grayed, by InitSelectedInfo and SetUseBtn.
        /// </summary>
        public GameObject m_SaleBtn;
        public GameObject m_UseBtn;
        public GameObject m_CombineBtn;

        /// <summary>
        /// Right-hand detail panel, hidden when the shown list is empty or the selected id has no
        /// goods model. m_CanSaleObj holds the price and currency icons and is swapped with
        /// m_CanNotSaleLb according to whether the item can be sold.
        /// </summary>
        public GameObject m_ScreenRight;
        public GameObject m_CanSaleObj;
        public UILabel m_CanNotSaleLb;

        public UIWidget m_TopBarWg;

        public UITab m_tab;
        public List<UITabCell> m_tabs;

        /// <summary>
        /// Parent under which CreatTopBar attaches the page header.
        /// </summary>
        public GameObject widget;
        #endregion

        #region field
        /// <summary>
        /// Cells built synchronously in InitGrid; cells from this index on are built by DelayLoad.
        /// </summary>
        private const int MAX_INIT_NUM = 25;                     //一页加载个数
        /// <summary>
        /// Cells built per frame by DelayLoad and DelayLoadTalismanInfo before each reposition and
        /// yield.
        /// </summary>
        private const int GROUP_LOAD_NUM = 5;                     //按组加载数

        /// <summary>
        /// Owned goods ids with a count above zero. InitGrid sorts this list in place whenever it
        /// is shown.
        /// </summary>
        private List<int> m_AllIds;
        /// <summary>
        /// Category subsets of m_AllIds, rebuilt by SortGoods from the bagType of each item's goods
        /// type.
        /// </summary>
        private List<int> m_MaterialIds;
        private List<int> m_ConsumIds;
        private List<int> m_PropIds;
        private List<int> m_EquipUpIds;
        //未被角色装备的法宝
        private List<TalismanData> m_talismanDatas;

        /// <summary>
        /// Write-only. Every assignment, even of the current value, redraws the side panel through
        /// InitSelectedInfo, and Refresh relies on that.
        /// </summary>
        public int CurSelectedId
        {
            set
            {
                m_CurSelectedId = value;
                InitSelectedInfo();
            }
        }
        private int m_CurSelectedId;
        /// <summary>
        /// Grid cell currently highlighted. Update checks it every frame, and OnClickGood uses it
        /// to decide which cells lose their highlight.
        /// </summary>
        private GameObject m_curSelectedIcon;

        private BagType m_Type;

        /// <summary>
        /// Holds the DelayLoad or talisman-load coroutine started by InitGrid, so the next InitGrid
        /// can stop it before the grid is cleared.
        /// </summary>
        private Coroutine m_loadCoroutine; //加载石临时存储

        /// <summary>
        /// Target total cell count for the ALL view including talismans: whole rows for goods plus
        /// talismans, never less than one full view. DelayLoadTalismanInfo pads the grid up to this
        /// count.
        /// </summary>
        private int backpackIconNum;
        /// <summary>
        /// Blank cells added when no talismans are appended: the goods-only target count minus the
        /// number of goods.
        /// </summary>
        private int m_tabIconNum;
        #endregion


        #region UIPage
        /// <summary>
        /// Init reads m_Type through InitGrid before the assignment below, so it sees the field's
        /// previous value. On a new instance that value is ALL, the enum's zero value.
        /// </summary>
        protected override void DoOpen()
        {
            base.DoOpen();
            //加载背包信息
            Init(GetBagList());


            CreatTopBar();

            //默认为全部
            m_Type = BagType.ALL;


        }

        /// <summary>
        /// Builds the page header from the PageTopBar prefab under widget, titled by a text key and
        /// wired to Close and ClosePagesRetainBottom. It then nests a TopBar showing money and ruby
        /// under the header's m_topbarRoot.
        /// </summary>
        private void CreatTopBar()
        {

            GameObject topObj = UITools.CreatObj("UI/Part/UITopBar/PageTopBar");
            PageTopBar pageTopBar = topObj.GetComponent<PageTopBar>();
            pageTopBar.Init("beibao_txt_beibao", this, Close,ClosePagesRetainBottom);

            UITools.AddChild(topObj, widget);
            pageTopBar.SetAnchorByParent();


            GameObject topBar = UITools.CreatObj("UI/Part/UITopBar/TopBar");
            List<TopBar.TopType> topTypes = new List<TopBar.TopType>() { TopBar.TopType.MONEY,TopBar.TopType.RUBY };

            TopBar topBarComp = topBar.GetComponent<TopBar>();
            topBarComp.Init(topTypes, 20,TopBar.ShowType.NORMAL);

            UITools.AddChildAutoDepth(topBar, pageTopBar.m_topbarRoot);


        }

        /// <summary>
        /// Each frame, passes the highlighted cell's local y, its selection marker, the scroll view
        /// and the row height to UITools.HideEffectOutScrollView, so the marker is handled as the
        /// cell scrolls. Nothing runs while no cell is highlighted.
        /// </summary>
        void Update()
        {
            if (m_curSelectedIcon == null)
            {
                return;
            }
            BackpackIcon icon = m_curSelectedIcon.GetComponent<BackpackIcon>();
            UITools.HideEffectOutScrollView(m_curSelectedIcon.transform.localPosition.y, 80f, icon.m_Selected, m_ScrollView, m_Grid.cellHeight);

        }


        /// <summary>
        /// Walks the player's goods dictionary and keeps ids whose current count from GoodsManager
        /// is above zero, so entries left at zero never get a cell. Order follows dictionary
        /// enumeration until InitGrid sorts the list.
        /// </summary>
        private List<int> GetBagList()
        {
            Dictionary<int, Goods> goodsDict = UserManager.Instance.CurPlayer.GoodsDict;
            List<int> list = new List<int>();
            foreach (var item in goodsDict)
            {
                if (GoodsManager.Instance.GetGoodsNum(item.Key) > 0)
                {
                    list.Add(item.Key);
                }
            }
            return list;

        }

        #endregion

        #region OPtions


        /// <summary>
        /// Order matters here. PlayerTalismanId must fill m_talismanDatas before InitGrid reads its
        /// count, and SortGoods runs after the ALL list is shown, so the category lists exist
        /// before any tab toggle uses them. The passed list is stored by reference and sorted in
        /// place.
        /// </summary>
        public void Init(List<int> all_goodIds)
        {
            m_AllIds = all_goodIds;

            PlayerTalismanId();
            InitScreenShowWithList(m_AllIds);
            SortGoods();
        }

        /// <summary>
        /// Resets button captions from the language table and hides both the normal and gray label
        /// variants. InitSelectedInfo and SetUseBtn then reveal the one that fits the selected
        /// item.
        /// </summary>
        public void InitText()
        {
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
        /// Moves the scroll view back to its origin and zeroes the panel clip offset, so a freshly
        /// built list is shown from its top row.
        /// </summary>
        private void ResetScrollOffset()
        {
            m_ScrollView.transform.localPosition = Vector3.zero;
            m_ScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0f, 0f);

        }

        /// <summary>
        /// Rebuilds the grid for one list. It sorts the list in place and stops any unfinished
        /// staged load, so that load cannot add cells to the new grid. It then selects the first
        /// id, clears the grid, computes cell counts, builds up to MAX_INIT_NUM cells and hands the
        /// rest to coroutines.
        /// </summary>
        private void InitGrid(List<int> goodIds)
        {
            SortListWithWeight(goodIds);
            if (m_loadCoroutine != null)
            {
                StopCoroutine(m_loadCoroutine);
                m_loadCoroutine = null;
            }


            // Selecting before the cells exist lets LoadBackPackCell mark the matching cell as it
            // is built. With an empty list, m_CurSelectedId keeps its previous value.
            if (goodIds.Count > 0)
            {
                CurSelectedId = goodIds[0];
            }

            UITools.CleanParentChlid(m_Grid.gameObject);

            int backpackCount = goodIds.Count;


            // Both counts round up to whole rows. Example with maxPerLine 5, 12 goods and 3
            // talismans: needCount = ceil(12/5)*5 = 15, and backpackIconNum = ceil(15/5)*5 = 15.
            int needCount = Mathf.CeilToInt(goodIds.Count * 1.0f / m_Grid.maxPerLine) * m_Grid.maxPerLine;
            backpackIconNum = Mathf.CeilToInt((goodIds.Count + m_talismanDatas.Count) * 1.0f / m_Grid.maxPerLine) * m_Grid.maxPerLine;


            UIPanel panel = m_ScrollView.GetComponent<UIPanel>();
            float realViewSize = panel.GetViewSize().y;
            // Cells that fit in the visible panel, as whole rows times the row width. With a view
            // 400 high and cellHeight 100 that is 4*5 = 20, so both counts above rise to 20 and
            // m_tabIconNum = 20 - 12 = 8, keeping the view filled with blank cells.
            int maxShowNum = ((int)(realViewSize / m_Grid.cellHeight)) * m_Grid.maxPerLine;
            backpackIconNum = backpackIconNum <= maxShowNum ? maxShowNum : backpackIconNum;
            needCount = needCount <= maxShowNum ? maxShowNum : needCount;
            m_tabIconNum = needCount - goodIds.Count;


            // Builds only the first MAX_INIT_NUM cells now. With 37 ids, 25 are built here and
            // DelayLoad builds indexes 25 to 36.
            for (int i = 0; i < backpackCount; i++)
            {
                if (i >= MAX_INIT_NUM)
                {
                    break;
                }
                LoadBackPackCell(i, goodIds);

            }
            // The grid is enabled and repositioned after the synchronous batch so the cells are
            // laid out once, and then the scroll is reset to the top.
            m_Grid.enabled = true;

            m_Grid.Reposition();
            ResetScrollOffset();

            if (backpackCount > MAX_INIT_NUM)
            {
                m_loadCoroutine = StartCoroutine(DelayLoad(MAX_INIT_NUM, backpackCount, goodIds));
            }
            else
            {

                // As on the DelayLoad path, talismans are added only for ALL.
                if (m_Type == BagType.ALL && m_talismanDatas.Count > 0)
                {
                    m_loadCoroutine = StartCoroutine(DelayLoadTalismanInfo());
                }
                else
                {
                    // Without talismans to append, the grid gets m_tabIconNum blank cells. In the
                    // example, 12 goods plus 8 blanks fill the 20-cell view.
                    AddEmptyIcon(m_tabIconNum);
                }
            }



        }

        /// <summary>
        /// Creates one goods cell with OnClickGood as its click handler and lets dragging the cell
        /// scroll the list. The cell is highlighted when its id is the selected one, and it is
        /// named by the grid's child count after it is added, so names run 1, 2, 3 in build order.
        /// Indexes past the end of the list are ignored.
        /// </summary>
        private void LoadBackPackCell(int i, List<int> goodIds)
        {

            if (i < goodIds.Count)
            {

                BackpackIcon icon = IconFact.CreateBackpackIcon(goodIds[i], OnClickGood);

                icon.AddDragScrollView(m_ScrollView);
                if (goodIds[i] == m_CurSelectedId)
                {
                    icon.IsSelected = true;
                    m_curSelectedIcon = icon.gameObject;
                }
                UITools.AddChild(icon.gameObject, m_Grid.gameObject);
                icon.SetSize(ICON_SIZE, ICON_SIZE,false);
                icon.name = m_Grid.transform.childCount.ToString();


            }
        }

        /// <summary>
        /// Builds the remaining goods cells five per frame. index counts up to GROUP_LOAD_NUM, then
        /// the grid is repositioned and the coroutine yields an int, which Unity treats as waiting
        /// one frame. Continuing the 37-id example, it yields after indexes 29 and 34, then builds
        /// 35 and 36.
        /// </summary>
        IEnumerator DelayLoad(int loadIndex, int backpackCount, List<int> goodIds)
        {
            int index = 0;



            for (int i = loadIndex; i < backpackCount; i++)
            {
                LoadBackPackCell(i, goodIds);

                if (index < GROUP_LOAD_NUM)
                {
                    index++;
                }

                if (index >= GROUP_LOAD_NUM)
                {
                    index = 0;

                    m_Grid.Reposition();
                    yield return i;
                }


            }

            // Final layout for the last partial batch, followed by a zero-second wait before the
            // tail step.
            m_Grid.Reposition();

            yield return new WaitForSeconds(0f);

            // The tail step mirrors InitGrid's short-list branch: talisman cells for ALL, blank
            // padding otherwise.
            if (m_Type == BagType.ALL && m_talismanDatas.Count > 0)
            {
                StartCoroutine(DelayLoadTalismanInfo());
            }
            else
            {
                AddEmptyIcon(m_tabIconNum);
            }


        }

        /// <summary>
        /// Appends one cell per unequipped talisman, highlighting one whose goodId equals the
        /// selected id, with the same five-per-frame batching as DelayLoad.
        /// </summary>
        IEnumerator DelayLoadTalismanInfo()
        {
            int index = 0;

            BackpackIcon icon;
            for (int i = 0; i < m_talismanDatas.Count; i++)
            {
                icon = IconFact.CreateBagTalismanIcon(m_talismanDatas[i], OnClickGood);



                icon.AddDragScrollView(m_ScrollView);
                if (m_talismanDatas[i].goodId == m_CurSelectedId)
                {
                    icon.IsSelected = true;
                    m_curSelectedIcon = icon.gameObject;
                }
                UITools.AddChild(icon.gameObject, m_Grid.gameObject);
                icon.SetSize(ICON_SIZE, ICON_SIZE,false);
                icon.name = m_Grid.transform.childCount.ToString();


                if (index < GROUP_LOAD_NUM)
                {
                    index++;
                }

                if (index >= GROUP_LOAD_NUM)
                {
                    index = 0;

                    m_Grid.Reposition();
                    yield return i;
                }

            }


            m_Grid.Reposition();
            yield return new WaitForSeconds(0f);

            // Pads up to backpackIconNum using the actual child count, so both goods and talisman
            // cells are counted. In the example this adds 20 - 15 = 5 blanks.
            AddEmptyIcon(backpackIconNum - m_Grid.transform.childCount);
        }


        /// <summary>
        /// Adds num blank cells that only pass drags on to the scroll view and have no click
        /// handler. A zero or negative num adds none, and the grid is repositioned either way.
        /// </summary>
        private void AddEmptyIcon(int num)
        {
            for (int i = 0; i < num; i++)
            {
                BackpackIcon icon;
                icon = IconFact.CreateEmptyBackpackIcon();
                icon.AddDragScrollView(m_ScrollView);
                icon.SetSize(ICON_SIZE, ICON_SIZE, false);

                UITools.AddChild(icon.gameObject, m_Grid.gameObject);
                icon.name = m_Grid.transform.childCount.ToString();
            }
            m_Grid.Reposition();
        }

        /// <summary>
        /// Linear search of the unequipped talismans for the first whose goodId matches. Returns
        /// null when none does, which the sell and decompose callbacks check for.
        /// </summary>
        private TalismanData GetGoodsTalismanData(int goodsId)
        {

            for (int i = 0; i < m_talismanDatas.Count; i++)
            {
                if (m_talismanDatas[i].goodId == goodsId)
                {
                    return m_talismanDatas[i];

                }
            }
            return null;
        }

        /// <summary>
        /// Click handler for goods and talisman cells. It highlights the clicked cell, redraws the
        /// side panel through CurSelectedId, then removes the highlight from every other cell.
        /// </summary>
        private void OnClickGood(int id, BackpackIcon icon)
        {
            icon.IsSelected = true;
            m_curSelectedIcon = icon.gameObject;
            CurSelectedId = icon.GoodId;

            for (int i = 0; i < m_Grid.transform.childCount; i++)
            {
                BackpackIcon curIcon = m_Grid.transform.GetChild(i).GetComponent<BackpackIcon>();
                // A cell keeps its highlight only when its goods id matches and it is the clicked
                // object. Other cells sharing that goods id, such as several talismans of one
                // kind, are cleared too.
                if (curIcon.GoodId != m_CurSelectedId || curIcon.gameObject != m_curSelectedIcon)
                {
                    curIcon.IsSelected = false;
                }

            }
        }


        /// <summary>
        /// 将物品分类.
        /// </summary>
        private void SortGoods()
        {
            // The lists are replaced, not cleared, on every call. Only the type strings material,
            // consum, prop and equip place an id in a tab; ids with no goods model, no type model,
            // a null bagType or another string appear only under ALL.
            m_MaterialIds = new List<int>();
            m_ConsumIds = new List<int>();
            m_PropIds = new List<int>();
            m_EquipUpIds = new List<int>();
            for (int i = 0; i < m_AllIds.Count; i++)
            {
                DictGoods.Model goodModel = Goods.GetGoodsModel(m_AllIds[i]);
                if (goodModel != null)
                {
                    DictGoodsType.Model goodTypeModel = Goods.GetGoodsTypeModel((DictGoodsTypeEnum)goodModel.goodsTypeId);
                    if (goodTypeModel != null)
                    {
                        string keyType = goodTypeModel.bagType;
                        if (keyType != null)
                        {
                            switch (keyType)
                            {
                                case "material":
                                    m_MaterialIds.Add(m_AllIds[i]);

                                    break;
                                case "consum":
                                    m_ConsumIds.Add(m_AllIds[i]);
                                    break;
                                case "prop":
                                    m_PropIds.Add(m_AllIds[i]);
                                    break;
                                case "equip":
                                    m_EquipUpIds.Add(m_AllIds[i]);
                                    break;

                            }



                        }
                    }
                }


            }
        }

        /// <summary>
        /// Rebuilds m_talismanDatas from TalismanManager's data, keeping entries whose
        /// equippedHeroId is zero. The previous list is emptied before it is replaced.
        /// </summary>
        private void PlayerTalismanId()
        {
            Dictionary<long, TalismanData> allTalismanMap = TalismanManager.Instance.dataList;
            if (m_talismanDatas != null)
            {
                m_talismanDatas.Clear();
                m_talismanDatas = null;
            }
            m_talismanDatas = new List<TalismanData>();
            foreach (var item in allTalismanMap)
            {
                if (item.Value.equippedHeroId == 0)
                {
                    m_talismanDatas.Add(item.Value);

                }

            }


        }

        /// <summary>
        /// Sorts in place by descending type weight, then by ascending goods id. Example: weights
        /// 10 and 5 give 5 - 10 = -5, so the weight-10 item comes first. With equal weights, ids
        /// 1003 and 1001 give 2, so 1001 comes first.
        /// </summary>
        private void SortListWithWeight(List<int> goodIds)
        {
            goodIds.Sort((int a, int b) =>
            {
                DictGoods.Model goodsModel1 = Goods.GetGoodsModel(a);
                DictGoodsType.Model goodTypeModel1 = null;
                if (goodsModel1 != null)
                {
                    goodTypeModel1 = Goods.GetGoodsTypeModel((DictGoodsTypeEnum)goodsModel1.goodsTypeId);
                }

                DictGoods.Model goodsModel2 = Goods.GetGoodsModel(b);
                DictGoodsType.Model goodTypeModel2 = null;
                if (goodsModel2 != null)
                {
                    goodTypeModel2 = Goods.GetGoodsTypeModel((DictGoodsTypeEnum)goodsModel2.goodsTypeId);
                }
                if (goodTypeModel1 != null && goodTypeModel2 != null && goodsModel1 != null && goodsModel2 != null)
                {
                    if (goodTypeModel2.weight != goodTypeModel1.weight)
                    {
                        return goodTypeModel2.weight - goodTypeModel1.weight;
                    }
                    else
                    {
                        return goodsModel1.goodsId - goodsModel2.goodsId;
                    }
                }
                else
                {
                    return 1;

                }

            });

        }


        #region Entity


        /// <summary>
        /// Shows the detail panel only when the list has items, then rebuilds the grid. Every tab
        /// switch and refresh goes through here.
        /// </summary>
        private void InitScreenShowWithList(List<int> goodIds)
        {
            if (goodIds.Count <= 0)
            {
                m_ScreenRight.SetActive(false);

            }
            else
            {
                m_ScreenRight.SetActive(true);
            }
            InitGrid(goodIds);
        }

        /// <summary>
        /// Redraws the side panel for m_CurSelectedId: captions reset, then name, large icon, owned
        /// count, description, price, sale state and the use and combine buttons. When the id has
        /// no goods model, the panel is hidden and nothing else is updated.
        /// </summary>
        public void InitSelectedInfo()
        {
            InitText();

            DictGoods.Model goodModel = Goods.GetGoodsModel(m_CurSelectedId);

            if (goodModel == null)
            {
                m_ScreenRight.SetActive(false);
                return;
            }
            // The name is wrapped in an NGUI color tag built from the item's color and closed with
            // [-].
            m_NameLb.text = "[" + UICommon.GetGoodsColor(m_CurSelectedId) + "]" + goodModel.goodsName + "[-]";

            UITools.CleanParentChlid(m_SelectedIcon.gameObject);

            GoodsIcon icon = IconFact.CreateGoodsIcon(m_CurSelectedId);

            UITools.AddChildAutoDepth(icon.gameObject, m_SelectedIcon);

            icon.SetSize(ICON_SIZE, ICON_SIZE);

            // The count line is filled only while the player holds some of the item; otherwise it
            // is blank.
            if (GoodsManager.Instance.GetGoodsNum(m_CurSelectedId) > 0)
            {

                m_HaveNumLb.text = LanguageManager.Instance.GetText("common", "have") + GoodsManager.Instance.GetGoodsNum(m_CurSelectedId).ToString() + LanguageManager.Instance.GetText("common", "piece");
            }
            else
            {
                m_HaveNumLb.text = string.Empty;
            }

            m_DesLb.text = goodModel.desc;


            m_Price.text = goodModel.sellPrice.ToString();

            //处理出售
            if (GoodsManager.Instance.IsCanSale(m_CurSelectedId))
            {
                m_CanSaleObj.SetActive(true);
                m_CanNotSaleLb.gameObject.SetActive(false);


                // Sellable case: enable the button, remove the gray, show the normal caption, and
                // show the coin or the ticket icon according to the item's price currency.
                UIButton saleBtn = m_SaleBtn.GetComponent<UIButton>();
                if (saleBtn)
                {
                    saleBtn.enabled = true;
                }
                UITools.GrayObj(m_SaleBtn.gameObject, false);
                m_graySaleBtn.gameObject.SetActive(false);
                m_SaleBtnLb.gameObject.SetActive(true);


                GameObject coin = UITools.GetChild(m_CanSaleObj, "Coin");
                GameObject ticket = UITools.GetChild(m_CanSaleObj, "DianDangQuan");
                GoodsSellEnum sellEnum = GoodsManager.Instance.GetGoodsPriceType(m_CurSelectedId);
                coin.gameObject.SetActive(sellEnum == GoodsSellEnum.Gold);
                ticket.gameObject.SetActive(sellEnum == GoodsSellEnum.PawnTicket);
            }
            else
            {
                // Unsellable case: show the cannot-sale text, hide the price, and disable and gray
                // the button with its gray caption.
                m_CanNotSaleLb.gameObject.SetActive(true);
                m_CanSaleObj.SetActive(false);

                UIButton saleBtn = m_SaleBtn.GetComponent<UIButton>();
                if (saleBtn)
                {
                    saleBtn.enabled = false;
                }
                UITools.GrayObj(m_SaleBtn.gameObject, true);
                m_graySaleBtn.gameObject.SetActive(true);
                m_SaleBtnLb.gameObject.SetActive(false);
            }


            InitUseOrCombinBtn();
        }

        public void Refresh()
        {
            CurSelectedId = m_CurSelectedId; //刷新右侧界面
        }

        /// <summary>
        /// Full reload after the bag changes. It rereads owned goods and unequipped talismans,
        /// rebuilds the category lists, then redraws the tab in m_Type, which also reselects that
        /// list's first item.
        /// </summary>
        public void RefreshScreenShow()
        {
            m_AllIds = GetBagList();

            PlayerTalismanId();
            SortGoods();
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

            }
        }

        /// <summary>
        /// Sets the same caption on the normal and gray use labels, so whichever one SetUseBtn
        /// shows reads correctly. The talisman combine and decompose types get their own text; all
        /// other types get the generic use text.
        /// </summary>
        public void SetUseBtnTxt(GOODS_USE_TYPE type)
        {

            switch (type)
            {
                case GOODS_USE_TYPE.TALISMAN_COMBINE:
                    m_UseBtnLb.text = LanguageManager.Instance.GetText("bag", "combine");
                    m_grayUseBtn.text = LanguageManager.Instance.GetText("bag", "combine"); ;
                    break;
                case GOODS_USE_TYPE.TALISMAN_DECOMPOSE:
                    m_UseBtnLb.text = LanguageManager.Instance.GetText("bag", "decompose");
                    m_grayUseBtn.text = LanguageManager.Instance.GetText("bag", "decompose"); ;
                    break;
                default:
                    m_UseBtnLb.text = LanguageManager.Instance.GetText("bag", "useSpace");
                    m_grayUseBtn.text = LanguageManager.Instance.GetText("bag", "useSpace"); ;
                    break;


            }
        }

        /// <summary>
        /// Decides whether the use button is active from GOODS_USE_TYPE. Some types are always
        /// usable, most depend on ModuleManager unlock flags, and hero star items need both
        /// HERO_STAR and HERO. Unknown types log a warning and leave the button disabled.
        /// </summary>
        public void SetUseBtn(GOODS_USE_TYPE type)
        {
            bool isCanUse = false;

            switch (type)
            {
                case GOODS_USE_TYPE.HERO_QUALITY_UP:
                    isCanUse = ModuleManager.Instance.IsUnlock(DictModuleEnum.HERO_BREAK);
                    break;
                case GOODS_USE_TYPE.HERO_LEVEL_UP:
                    isCanUse = ModuleManager.Instance.IsUnlock(DictModuleEnum.HERO_UP);
                    break;
                case GOODS_USE_TYPE.RIDE_LEVEL_UP:
                    isCanUse = ModuleManager.Instance.IsUnlock(DictModuleEnum.MOUNT_UP);
                    break;
                case GOODS_USE_TYPE.RIDE_QUALITY_UP:
                    isCanUse = ModuleManager.Instance.IsUnlock(DictModuleEnum.MOUNT_BREAK);
                    break;

                case GOODS_USE_TYPE.EQUIP_LEVEL_UP:
                case GOODS_USE_TYPE.EQUIP_QUALITY_UP:
                case GOODS_USE_TYPE.EQUIP_STAR_UP:
                    isCanUse = ModuleManager.Instance.IsUnlock(DictModuleEnum.HERO_EQUIP);
                    break;
                case GOODS_USE_TYPE.GIFT_BAG:
                    isCanUse = true;
                    break;

                case GOODS_USE_TYPE.HERO_PROP:
                case GOODS_USE_TYPE.HERO_REPLACE_PROP:
                    isCanUse = (ModuleManager.Instance.IsUnlock(DictModuleEnum.HERO_STAR) && ModuleManager.Instance.IsUnlock(DictModuleEnum.HERO));

                    break;
                case GOODS_USE_TYPE.TITLE_LEVEL_UP:
                    isCanUse = true;
                    break;


                case GOODS_USE_TYPE.PHYSICAL_POWER:
                    isCanUse = true;
                    break;
                case GOODS_USE_TYPE.CHONGXUE_UP:
                    isCanUse = ModuleManager.Instance.IsUnlock(DictModuleEnum.Meridians);
                    break;
                case GOODS_USE_TYPE.CHOSE_ONE_BOX:
                    isCanUse = true;
                    break;
                case GOODS_USE_TYPE.OPINION_GIFT:
                    isCanUse = ModuleManager.Instance.IsUnlock(DictModuleEnum.HERO_LIST);
                    break;
                case GOODS_USE_TYPE.RIDE_CUSTOM:
                    isCanUse = ModuleManager.Instance.IsUnlock(DictModuleEnum.MOUNT_UNREAL);
                    break;
                case GOODS_USE_TYPE.HERO_CONSCRIBE:
                    isCanUse = ModuleManager.Instance.IsUnlock(DictModuleEnum.LOTTERY);
                    break;
                case GOODS_USE_TYPE.COUNTRY_RECHOICE:
                    isCanUse = ModuleManager.Instance.IsUnlock(DictModuleEnum.COUNTRY);
                    break;

                case GOODS_USE_TYPE.PLAYER_TOP_NAME:
                    isCanUse = true;
                    break;
                case GOODS_USE_TYPE.TALISMAN_COMBINE:
                case GOODS_USE_TYPE.TALISMAN_DECOMPOSE:
                case GOODS_USE_TYPE.TALISMAN_REBUILD:
                case GOODS_USE_TYPE.TALISMAN_RESET:
                case GOODS_USE_TYPE.TALISMAN_EQUIP:
                case GOODS_USE_TYPE.TALISMAN_CHANGE:
                case GOODS_USE_TYPE.TALISMAN_UP:
                    isCanUse = ModuleManager.Instance.IsUnlock(DictModuleEnum.TALISMAN);
                    break;
                default:
                    LogFact.Inst().LogWarning("not have the using type");
                    break;
            }


            // If m_UseBtn has no UIButton, neither label is shown again, so both stay hidden as
            // InitText left them.
            UIButton useBtn = m_UseBtn.GetComponent<UIButton>();
            if (isCanUse)
            {
                if (useBtn)
                {
                    useBtn.enabled = true;
                    UITools.GrayObj(m_UseBtn.gameObject, false);
                    m_UseBtnLb.gameObject.SetActive(true);
                    m_grayUseBtn.gameObject.SetActive(false);

                }
            }
            else
            {
                if (useBtn)
                {
                    useBtn.enabled = false;
                    UITools.GrayObj(m_UseBtn.gameObject, true);
                    m_UseBtnLb.gameObject.SetActive(false);
                    m_grayUseBtn.gameObject.SetActive(true);

                }
            }
        }
        /// <summary>
        /// Chooses between the use and combine buttons, then sets the use button's state and
        /// caption. For HERO_PROP items, combine is shown only when the item names a hero (id not
        /// 0) that the player does not own yet; every other type shows use.
        /// </summary>
        private void InitUseOrCombinBtn()
        {
            GOODS_USE_TYPE type = GoodsManager.Instance.GetGoodsUseType(m_CurSelectedId);
            int heroId;

            switch (type)
            {
                case GOODS_USE_TYPE.HERO_PROP:
                    heroId = Goods.GetGoodsCanSummonHeroId(m_CurSelectedId);
                    if (HeroManager.Instance.IsOwnHero(heroId) || heroId == 0)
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


            SetUseBtn(type);
            SetUseBtnTxt(type);
        }
        #endregion
        #endregion

        #region UI CALLBACK

        /// <summary>
        /// Tab toggle handlers. NGUI toggles notify both when turned on and when turned off, so
        /// each handler acts only when its toggle turns on. It stores the tab in m_Type and redraws
        /// from the stored category list without rereading the bag.
        /// </summary>
        public void ShowAll(UIToggle toggle)
        {
            if (toggle.value == true)
            {
                m_Type = BagType.ALL;
                InitScreenShowWithList(m_AllIds);
            }
        }
        public void ShowEquip(UIToggle toggle)
        {
            if (toggle.value == true)
            {
                m_Type = BagType.EQUIP;
                InitScreenShowWithList(m_EquipUpIds);
            }
        }
        public void ShowMaterial(UIToggle toggle)
        {
            if (toggle.value == true)
            {
                m_Type = BagType.MATERIAL;
                InitScreenShowWithList(m_MaterialIds);
            }
        }
        public void ShowProp(UIToggle toggle)
        {
            if (toggle.value == true)
            {
                m_Type = BagType.PROP;
                InitScreenShowWithList(m_PropIds);
            }
        }
        public void ShowConsumble(UIToggle toggle)
        {
            if (toggle.value == true)
            {
                m_Type = BagType.CONSUME;
                InitScreenShowWithList(m_ConsumIds);
            }
        }




        /// <summary>
        /// Sale flow. baowu items get a yes/no box that sells the talisman through SellTalisman.
        /// Items flagged by IsShowSaleTipBox get a notice naming the item in its quality color and
        /// open the sale box on confirm. Anything else opens the sale box directly. Each box branch
        /// returns early so the sale box is not opened twice.
        /// </summary>
        public void OnClickSale()
        {

            DictGoods.Model goodsModel = DictDataManager.Instance.dictGoods.GetModel(m_CurSelectedId);
            if (goodsModel != null)
            {
                if (goodsModel.goodsTypeId == (int)DictGoodsTypeEnum.baowu)
                {
                    string btn1 = LanguageManager.Instance.GetText("common", "OKSpace");
                    string btn2 = LanguageManager.Instance.GetText("common", "cancelSpace");
                    string title2 = LanguageManager.Instance.GetText("bag", "isSellTalisman");
                    BoxManager.intance.CreatYesAndNoBox(btn1, btn2, title2, SellTalisman);
                    return;
                }
            }
            if (Goods.IsShowSaleTipBox(m_CurSelectedId))
            {
                string btn1 = LanguageManager.Instance.GetText("common", "OKSpace");
                string btn2 = LanguageManager.Instance.GetText("common", "cancelSpace");
                string title = LanguageManager.Instance.GetText("common", "notice");
                string quaColor = UICommon.GetGoodsQuaColor(Goods.GetGoodsModel(m_CurSelectedId).goodsQualityId);
                string goodsName = "[" + quaColor + "]" + Goods.GetGoodsModel(m_CurSelectedId).goodsName + "[-]";
                string title2 = string.Format(LanguageManager.Instance.GetText("bag", "isSale"), goodsName);
                BoxManager.intance.CreateTextTipWithTitle(btn1, btn2, title, title2,
                        (bool isDone) =>
                        {
                            if (isDone)
                            {
                                OnOpenSellPage();

                            }
                        }, false);
                return;
            }

            OnOpenSellPage();


        }

        /// <summary>
        /// Confirmation callback for selling. On yes, it looks up the unequipped talisman for the
        /// selected goods id and asks GoodsManager to sell it, with TalismanOperatorCallBack
        /// handling the result. Nothing happens when no talisman matches.
        /// </summary>
        private void SellTalisman(bool isDone)
        {
            if (isDone)
            {
                TalismanData talismanData = GetGoodsTalismanData(m_CurSelectedId);
                if (talismanData != null)
                {
                    GoodsManager.Instance.SellTalisman(talismanData.talismanId, TalismanOperatorCallBack);

                }
            }

        }
        /// <summary>
        /// Same flow as SellTalisman, but for decomposing the talisman.
        /// </summary>
        private void DecomposeTalisman(bool isDone)
        {
            if (isDone)
            {
                TalismanData talismanData = GetGoodsTalismanData(m_CurSelectedId);
                if (talismanData != null)
                {
                    GoodsManager.Instance.DecomposeTalisman(talismanData.talismanId, TalismanOperatorCallBack);

                }
            }
        }
        /// <summary>
        /// Server result handler for talisman sell and decompose. Error code 0 is success: a reward
        /// page is shown when a non-empty reward list arrives in extraObj, and the bag is then
        /// reloaded. Non-zero codes change nothing here.
        /// </summary>
        public void TalismanOperatorCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                List<Reward> rewards = extraObj as List<Reward>;
                if (rewards != null && rewards.Count > 0)
                {
                    BoxManager.intance.CreatGetRewardPage(rewards);
                }

                RefreshScreenShow();

            }


        }




        /// <summary>
        /// Opens the shared use/sale box. The sale path passes type=1 for the selected id, while
        /// the use path in OnOpenUseBagPage passes type=0.
        /// </summary>
        public void OnOpenSellPage()
        {
            string param = "type=1&&goodId=" + m_CurSelectedId;

            UIBagUseOrSaleBox boxpage = UIPageManager.Instance.OpenPage("Bag/UIBagUseOrSaleBox", param, true) as UIBagUseOrSaleBox;

        }

        /// <summary>
        /// Blocks use when the item's uselevel exceeds the player's level, showing a message with
        /// the required level. Otherwise it routes by GOODS_USE_TYPE to the matching page opener,
        /// and unknown types only log a warning.
        /// </summary>
        public void OnClickUse()
        {
            string word;
            if (Goods.GetGoodsModel(m_CurSelectedId).uselevel > UserManager.Instance.CurPlayer.Level)
            {
                word = string.Format(LanguageManager.Instance.GetText("bag", "playerUseLevelLimit"), Goods.GetGoodsModel(m_CurSelectedId).uselevel);
                BoxManager.intance.CreatPopMsgBox(word);
                return;
            }

            GOODS_USE_TYPE type = GoodsManager.Instance.GetGoodsUseType(m_CurSelectedId);
            int heroId;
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
                    heroId = Goods.GetGoodsCanSummonHeroId(m_CurSelectedId);
                    OnOpenHeroStarUpPage(heroId);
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
        /// Combine button for hero items. It opens AllHeroShowPage with type=2 when HeroManager
        /// says the hero can be summoned, and otherwise opens the item source box for the selected
        /// id.
        /// </summary>
        public void OnClickCombine()
        {
            int heroId = Goods.GetGoodsCanSummonHeroId(m_CurSelectedId);
            if (HeroManager.Instance.IsCanSummonHero(heroId))
            {
                UIPageManager.Instance.OpenPage("ZhenRong/AllHeroShowPage", "type=2", true);

            }
            else
            {

                UIBagSourceBox boxpage = UIPageManager.Instance.OpenPage("Bag/UIBagSourceBox", "goodId=" + m_CurSelectedId, true) as UIBagSourceBox;
            }
        }

        /// <summary>
        /// The hero-related openers read heros[0] directly, so they expect at least one hero. Each
        /// queues its target page and a hero id in UIPageNeedOpenManager, then closes the bag.
        /// </summary>
        public void OnOpenHeroQualityUpPage()
        {

            List<Hero> heros = HeroManager.Instance.GetHeros();
            int heroId = heros[0].Id;
            List<int> param = new List<int>();
            param.Add(heroId);

            UIPageNeedOpenManager.Instance.SetNeedToPageData(NeedUpType.BreakHero, param, false);
            Close();
        }

        public void OnOpenHeroLevelUpPage()
        {
            List<Hero> heros = HeroManager.Instance.GetHeros();
            int heroId = heros[0].Id;
            List<int> param = new List<int>();
            param.Add(heroId);

            UIPageNeedOpenManager.Instance.SetNeedToPageData(NeedUpType.UPHERO, param, false);
            Close();



        }
        /// <summary>
        /// The ride openers hide this page's object, then open UIRidePage with a type parameter
        /// that differs per entry point.
        /// </summary>
        public void OnOpenRideQualityUpPage()
        {
            this.gameObject.SetActive(false);

            UIRidePage page = UIPageManager.Instance.OpenPage("Ride/UIRidePage", "type=1", true) as UIRidePage;

        }
        public void OnOpenRideLevelUpPage()
        {
            this.gameObject.SetActive(false);
            UIRidePage page = UIPageManager.Instance.OpenPage("Ride/UIRidePage", "type=0", true) as UIRidePage;

        }

        public void OnOpenRideCustomPage()
        {
            this.gameObject.SetActive(false);
            UIRidePage page = UIPageManager.Instance.OpenPage("Ride/UIRidePage", "type=2", true) as UIRidePage;

        }
        public void OnOpenEquipUpPage()
        {
            List<Hero> heros = HeroManager.Instance.GetHeros();
            int heroId = heros[0].Id;
            List<int> param = new List<int>();
            param.Add(heroId);
            UIPageNeedOpenManager.Instance.SetNeedToPageData(NeedUpType.Equip, param, false);
            Close();

        }

        /// <summary>
        /// Opens the use/sale box with type=0 for the selected id.
        /// </summary>
        public void OnOpenUseBagPage()
        {
            string param = "type=0&&goodId=" + m_CurSelectedId;

            UIBagUseOrSaleBox boxpage = UIPageManager.Instance.OpenPage("Bag/UIBagUseOrSaleBox", param, true) as UIBagUseOrSaleBox;
        }

        /// <summary>
        /// Starts from the first hero and switches to openHeroId when the player owns that hero, so
        /// a star item for an unowned hero still opens on a hero the player has.
        /// </summary>
        public void OnOpenHeroStarUpPage(int openHeroId)
        {

            List<Hero> heros = HeroManager.Instance.GetHeros();
            int heroId = heros[0].Id;
            if (HeroManager.Instance.IsOwnHero(openHeroId))
            {
                heroId = openHeroId;
            }
            List<int> param = new List<int>();
            param.Add(heroId);

            UIPageNeedOpenManager.Instance.SetNeedToPageData(NeedUpType.StarHero, param, false);
            Close();

        }

        /// <summary>
        /// Same queue-and-close path as the star-up opener, always with the first hero.
        /// </summary>
        public void OnOpenHeroReplaceStarUpPage()
        {
            List<Hero> heros = HeroManager.Instance.GetHeros();
            int heroId = heros[0].Id;
            List<int> param = new List<int>();
            param.Add(heroId);

            UIPageNeedOpenManager.Instance.SetNeedToPageData(NeedUpType.StarHero, param, false);
            Close();
        }


        /// <summary>
        /// Hides this page, then builds the title page through its static creator.
        /// </summary>
        public void OnOpenTitlePage()
        {
            this.gameObject.SetActive(false);
            TitlePage.CreatTitlePage();

        }

        /// <summary>
        /// Queues BreakHero with the first hero, the same target as OnOpenHeroQualityUpPage.
        /// </summary>
        public void OnOpenChongXueUpPage()
        {
            List<Hero> heros = HeroManager.Instance.GetHeros();
            int heroId = heros[0].Id;
            List<int> param = new List<int>();
            param.Add(heroId);

            UIPageNeedOpenManager.Instance.SetNeedToPageData(NeedUpType.BreakHero, param, false);
            Close();
        }

        /// <summary>
        /// Opens the gift box page for the selected id. When it closes, OnCoverPageRemove refreshes
        /// this page.
        /// </summary>
        public void OnOpenChooseOneBoxPage()
        {
            UIPageManager.Instance.OpenPage("Bag/UIBagUseGiftBoxPage", "goodId=" + m_CurSelectedId, true);

        }

        public void OnOpenHeroList()
        {
            UIPageManager.Instance.OpenPage("Title/TitlePage", "type=2", true);
        }

        /// <summary>
        /// Hands off to UILotteryPage.SendSerGetData with 0; no page is opened here.
        /// </summary>
        public void OnOpenHeroLottery()
        {
            UILotteryPage.SendSerGetData(0);
        }

        public void OnOpenCountryReChoice()
        {
            UIReChoiceCountry.OpenReChoiceCountryPage();
        }

        /// <summary>
        /// Runs when a page covering this one closes. After the gift box or the use/sale box the
        /// item may have been spent: if any remain, only the side panel is redrawn; otherwise the
        /// whole bag is reloaded so the spent item's cell is removed. The page is then shown again
        /// in case it was hidden. Closing the talisman compound page also reloads the bag.
        /// </summary>
        public override void OnCoverPageRemove(UIPage coverPage)
        {
            base.OnCoverPageRemove(coverPage);
            if (coverPage.Name == "Bag/UIBagUseGiftBoxPage" || coverPage.Name == "Bag/UIBagUseOrSaleBox")
            {
                if (GoodsManager.Instance.GetGoodsNum(m_CurSelectedId) > 0)
                {
                    Refresh();
                }
                else
                {
                    RefreshScreenShow();
                }
                this.gameObject.SetActive(true);
            }
            if (coverPage.name == "Talisman/UITalismanCompoundPage")
            {
                RefreshScreenShow();
            }

        }

        /// <summary>
        /// Talisman use entries: combine opens TalismanManager's compose page, decompose asks for
        /// confirmation first, and the rest open UITalismanPage with a different type parameter per
        /// action.
        /// </summary>
        public void OnOpenTalismanCombine()
        {
            TalismanManager.Instance.OpenComposePage();

        }
        public void OnOpenTalismanDecompose()
        {
            string btn1 = LanguageManager.Instance.GetText("common", "OKSpace");
            string btn2 = LanguageManager.Instance.GetText("common", "cancelSpace");
            string title2 = LanguageManager.Instance.GetText("bag", "isDecomposeTalisman");
            BoxManager.intance.CreatYesAndNoBox(btn1, btn2, title2, DecomposeTalisman);
        }
        public void OnOpenTalismanRebuild()
        {
            UIPageManager.Instance.OpenPage("Talisman/UITalismanPage", "type=3", true);
        }
        public void OnOpenTalismanReset()
        {
            UIPageManager.Instance.OpenPage("Talisman/UITalismanPage", "type=2", true);
        }
        public void OnOpenTalismanEquip()
        {
            UIPageManager.Instance.OpenPage("Talisman/UITalismanPage", "type=1", true);
        }

        public void OnOpenTalismanChange()
        {
            UIPageManager.Instance.OpenPage("Talisman/UITalismanPage", "type=4", true);
        }

        public void OnOpenTalismanUp()
        {
            UIPageManager.Instance.OpenPage("Talisman/UITalismanPage", "type=5", true);
        }

        #endregion
    }

}

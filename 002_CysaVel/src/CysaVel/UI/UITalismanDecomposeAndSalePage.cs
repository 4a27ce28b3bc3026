/*
 * Runs the page that lists unequipped talismans for bulk decomposing or selling. On open it builds
 * a sorted list of talismans that no hero has equipped and creates a pool of recycled rows that
 * read that list. It then totals the sell price of the picked talismans and fills the detail
 * panel. The picked ids live in TalismanManager.m_talismanDecomposeSelectedIds, which the rows
 * also read. Icon clicks, the low-quality toggle and server replies edit that list, then refresh
 * the sale total and the scroll loop. The list is emptied on close and after each successful
 * decompose or sale.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class UITalismanDecomposeAndSalePage : UIPage
    {
        [SerializeField] private UIScrollViewLoop m_scrollLoop;
        [SerializeField] private UIScrollView m_scrollView;
        [SerializeField] private UITalismanDetailForSale m_detailPage;
        [SerializeField] private UITalismanDecomposeAndSaleRow m_row;

        [SerializeField] private UILabel m_btnSaleLb, m_btnDecomposeLb, m_togAllBlueDelLb, m_saleRewardLb, m_noSaleLb;
        [SerializeField] private int m_initAmount = 6;
        [SerializeField] private int m_minAmount = 4;
        [SerializeField] private int m_colume = 5;
        [SerializeField] private GameObject m_saleReward;
        [SerializeField] private UIButton btnSaleReward;
        [SerializeField] private UIToggle togAllblue;
        /// <summary>
        /// Id of the talisman in focus. It picks which detail is shown and which cell gets the
        /// highlight effect. It is public so rows can compare against it, and 0 means none.
        /// </summary>
        public long m_currentSelection = 0;
        /// <summary>
        /// Each row reads this list by index to fill its cells, so it must be rebuilt before the
        /// scroll loop is reset.
        /// </summary>
        public List<TalismanData> m_talismanList = new List<TalismanData>();

        private int MaxRowAmount
        {
            get
            {
                // Rows needed for the whole list. For example, 12 talismans at 5 per row give
                // ceil(2.4) = 3, and an empty list gives 0. Multiplying by 1.0f avoids integer
                // division.
                return Mathf.CeilToInt(m_talismanList.Count * 1.0f / m_colume);
            }
        }

        protected override void DoOpen()
        {
            base.DoOpen();
            // The option string can carry a talisman id to focus on. If parsing fails, TryParse
            // writes 0 and the detail falls back to the first entry.
            if (!string.IsNullOrEmpty(OptionString))
            {
                long.TryParse(OptionString, out m_currentSelection);
            }
            m_btnSaleLb.text = LanguageManager.Instance.GetText("bag", "sale");
            m_btnDecomposeLb.text = LanguageManager.Instance.GetText("bag", "decompose");
            m_togAllBlueDelLb.text = LanguageManager.Instance.GetText("Talisman", "selectAllBlue");
            m_noSaleLb.text = LanguageManager.Instance.GetText("Talisman", "includeUnsale");

            // Order matters here. The rows and the detail read m_talismanList, so it is filled
            // first. The sale total reads the shared pick list rather than this one.
            InitTalismanDataList();
            InitTalismanRows();
            CheckSaleReward();
            InitTalismanDetails(m_currentSelection);
        }

        private void InitTalismanDetails(long talismanId = 0)
        {
            if (m_detailPage)
            {
                if (m_talismanList.Count > 0)
                {
                    int talismanIndex = 0;
                    // An id that is not in the list leaves the index at 0, so the first talisman
                    // (lowest quality) is shown instead.
                    if (talismanId != 0)
                    {
                        for (int i = 0; i < m_talismanList.Count; i++)
                        {
                            if (m_talismanList[i].talismanId == talismanId)
                            {
                                talismanIndex = i;
                                break;
                            }
                        }
                    }
                    m_detailPage.Init(m_talismanList[talismanIndex], null);
                }
                else
                {
                    // With nothing to show, the detail panel switches to its placeholder.
                    m_detailPage.Init(null, null);
                }
            }
        }

        private void InitTalismanDataList()
        {
            m_talismanList.Clear();
            List<TalismanData> allTalisman = TalismanManager.Instance.GetAllTalismanInfo();
            for (int i = 0; i < allTalisman.Count; i++)
            {
                TalismanData talisman = allTalisman[i];
                // Only talismans whose equipping hero id is 0 are offered.
                if (talisman.equippedHeroId == 0)
                {
                    m_talismanList.Add(talisman);
                }
            }

            // Sorts by ascending quality and breaks ties by ascending score, so the weakest items
            // come first.
            m_talismanList.Sort((x, y) =>
            {
                var value = x.quality - y.quality;
                if (value == 0)
                {
                    return x.score - y.score;
                }
                return value;
            });
        }

        private void InitTalismanRows()
        {
            // Sets the pool size. With the defaults 6, 4 and 5, a list of 12 (3 rows) is below
            // 4×5, so 4 rows are pooled. A list of 27 (6 rows) is below 6×5, so all 6 are pooled.
            // Longer lists keep 6 rows and recycle them. The pool can therefore hold more rows
            // than the list needs.
            int initAmount = m_initAmount;
            int maxAmount = MaxRowAmount;
            if (m_talismanList.Count < m_minAmount * m_colume)
            {
                initAmount = m_minAmount;
            }
            else if (m_talismanList.Count < m_initAmount * m_colume)
            {
                initAmount = maxAmount;
            }

            int currentRow = 0;
            // Finds the row that holds the focused talisman. If no id matches, the start row stays
            // 0.
            for (int i = 0; i < m_talismanList.Count; i++)
            {
                if (m_talismanList[i].talismanId == m_currentSelection)
                {
                    currentRow = i / m_colume;
                    break;
                }
            }
            // Pulls the start row back so m_minAmount rows fit before the end. With 8 rows and the
            // focus on row 7, 7+4−8 = 3 is taken off and the view starts at row 4. Short lists can
            // go negative (3 rows with focus on row 0 gives −1), and the next check turns that
            // into 0.
            if (currentRow + m_minAmount > maxAmount)
            {
                currentRow -= currentRow + m_minAmount - maxAmount;
            }
            if (currentRow < 0)
            {
                currentRow = 0;
            }
            List<IScrollViewLoopRow> rows = new List<IScrollViewLoopRow>();
            for (int i = 0; i < initAmount; i++)
            {
                // Each pooled row gets its slot index and this page, so it can read m_talismanList
                // and m_currentSelection. Icon clicks are routed to OnTalismanClick.
                var go = Instantiate(m_row);
                go.Init(i, this, OnTalismanClick);
                go.transform.parent = m_scrollView.transform;
                go.transform.localScale = Vector3.one;
                rows.Add(go);
            }
            // The loop receives the pool, the total row count and the row to start at.
            m_scrollLoop.Init(rows, maxAmount, currentRow);
        }

        private void OnTalismanClick(long talismanId, bool isSelected)
        {
            // Focus moves to the clicked id whether it was picked or unpicked, so the detail
            // follows every click.
            TalismanData talismanData = TalismanManager.Instance.GetTalismanInfo(talismanId);
            m_currentSelection = talismanId;
            InitTalismanDetails(m_currentSelection);

            var selectedIds = TalismanManager.Instance.m_talismanDecomposeSelectedIds;
            // Picks are recorded only for ids that TalismanManager still returns. The Contains
            // checks keep the shared list free of duplicates.
            if (talismanData != null)
            {
                if (isSelected)
                {
                    if (!selectedIds.Contains(talismanId))
                    {
                        selectedIds.Add(talismanId);
                    }
                }
                else
                {
                    if (selectedIds.Contains(talismanId))
                    {
                        selectedIds.Remove(talismanId);
                    }
                }
            }

            // After the pick list changes, this re-totals the sale price and clears the
            // low-quality toggle if no low-quality pick remains. It then resets the loop so cells
            // redraw their tip and the focus highlight.
            CheckSaleReward();
            CheckSelectionsQuality();
            m_scrollLoop.Reset(MaxRowAmount);

        }

        private void CheckSaleReward()
        {
            // Serves as a marker: -1 means one picked talisman has no positive sell price, which
            // makes the whole batch unsellable.
            int totalSaleRewardCount = 0;
            var selectedIds = TalismanManager.Instance.m_talismanDecomposeSelectedIds;
            for (int i = 0; i < selectedIds.Count; i++)
            {
                TalismanData talismanData = TalismanManager.Instance.GetTalismanInfo(selectedIds[i]);
                if (talismanData == null) continue;
                var goods = DictDataManager.Instance.dictGoods.Dict[talismanData.goodId];
                // For example, picks priced 100 and 50 show 150. An empty pick list shows 0 with
                // the button enabled.
                if (goods.sellPrice > 0)
                {
                    totalSaleRewardCount += goods.sellPrice;
                }
                else
                {
                    totalSaleRewardCount = -1;
                    break;
                }
            }
            if (totalSaleRewardCount >= 0)
            {
                m_saleRewardLb.text = totalSaleRewardCount.ToString();
                m_saleReward.SetActive(true);
                m_noSaleLb.enabled = false;
                btnSaleReward.state = UIButtonColor.State.Normal;
                btnSaleReward.GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                // For an unsellable batch, the total is hidden and the notice shown. The button is
                // disabled both visually and by turning off its collider, so it takes no clicks.
                m_saleReward.SetActive(false);
                m_noSaleLb.enabled = true;
                btnSaleReward.state = UIButtonColor.State.Disabled;
                btnSaleReward.GetComponent<BoxCollider>().enabled = false;
            }
        }

        private void CheckSelectionsQuality()
        {
            // Turns true once any picked talisman has quality at or below QualityAutoSelect. The
            // toggle is switched off only when no pick does, and this method never switches it on.
            bool isAllBlue = false;
            var selectedIds = TalismanManager.Instance.m_talismanDecomposeSelectedIds;
            for (int i = 0; i < selectedIds.Count; i++)
            {
                TalismanData talismanData = TalismanManager.Instance.GetTalismanInfo(selectedIds[i]);
                if (talismanData == null) continue;
                if (talismanData.quality <= TalismanManager.Instance.QualityAutoSelect && isAllBlue == false)
                {
                    isAllBlue = true;
                }
            }

            if (!isAllBlue)
            {
                togAllblue.Set(false);
            }
        }

        public void OnDecomposeClick()
        {

            // The shared list itself is handed to DecomposeTalisman once the player confirms.
            var m_selectIds = TalismanManager.Instance.m_talismanDecomposeSelectedIds;
            if (m_selectIds.Count > 0)
            {
                string okInfo = LanguageManager.Instance.GetText("common", "OKSpace");
                string cancelInfo = LanguageManager.Instance.GetText("common", "cancelSpace");
                string msg = LanguageManager.Instance.GetText("Talisman", "isDecomposeTalisman");

                // Nothing is sent until the confirm box returns true. Cancelling leaves the picks
                // as they are.
                BoxManager.intance.CreatYesAndNoBox(okInfo, cancelInfo, msg, ((bool isDone) =>
                 {
                     if (isDone)
                     {
                         TalismanManager.Instance.DecomposeTalisman(m_selectIds, TalismanOperatorCallBack);
                     }
                 }));
            }
            else
            {
                string dealBtnInfo = LanguageManager.Instance.GetText("common", "OKSpace");
                string title = LanguageManager.Instance.GetText("common", "notice");
                string msg = LanguageManager.Instance.GetText("Talisman", "selectOne");
                // With no picks, only a short popup is shown.
                BoxManager.intance.CreatPopMsgBox(msg);
            }

        }

        public void OnSaleClick()
        {
            // Follows the same flow as decompose, but the confirm box has a title and the request
            // goes to SellTalisman.
            var m_selectIds = TalismanManager.Instance.m_talismanDecomposeSelectedIds;
            if (m_selectIds.Count > 0)
            {
                string okInfo = LanguageManager.Instance.GetText("common", "OKSpace");
                string cancelInfo = LanguageManager.Instance.GetText("common", "cancelSpace");
                string title = LanguageManager.Instance.GetText("common", "notice");
                string msg = string.Format(LanguageManager.Instance.GetText("Talisman", "isSellTalisman"));
                BoxManager.intance.CreateTextTipWithTitle(okInfo, cancelInfo, title, msg, delegate (bool isDone)
                {
                    if (isDone)
                    {
                        TalismanManager.Instance.SellTalisman(m_selectIds, TalismanOperatorCallBack);
                    }
                }
                );
            }
            else
            {
                string dealBtnInfo = LanguageManager.Instance.GetText("common", "OKSpace");
                string title = LanguageManager.Instance.GetText("common", "notice");
                string msg = LanguageManager.Instance.GetText("Talisman", "selectOne");
                BoxManager.intance.CreatPopMsgBox(msg);
            }
        }

        public void OnToggleBlueClick(UIToggle toggle)
        {
            var selectedIds = TalismanManager.Instance.m_talismanDecomposeSelectedIds;
            // Only listed talismans at or below QualityAutoSelect are added or removed.
            // Higher-quality picks made by hand are left alone in both directions.
            if (toggle.value)
            {
                for (int i = 0; i < m_talismanList.Count; i++)
                {
                    TalismanData talismanData = m_talismanList[i];
                    if (talismanData.quality <= TalismanManager.Instance.QualityAutoSelect)
                    {
                        if (!selectedIds.Contains(talismanData.talismanId))
                        {
                            selectedIds.Add(talismanData.talismanId);
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < m_talismanList.Count; i++)
                {
                    TalismanData talismanData = m_talismanList[i];
                    if (talismanData.quality <= TalismanManager.Instance.QualityAutoSelect)
                    {
                        if (selectedIds.Contains(talismanData.talismanId))
                        {
                            selectedIds.Remove(talismanData.talismanId);
                        }
                    }
                }
            }

            // Redraws the cells so their tips match, then re-totals the sale price.
            m_scrollLoop.Reset(MaxRowAmount);
            CheckSaleReward();
        }

        public void TalismanOperatorCallBack(int errorCode, object extraObj, object customObj)
        {
            // An errorCode of 0 means success. Any other code leaves the picks and the view
            // unchanged.
            if (errorCode == 0)
            {
                List<Reward> reward = extraObj as List<Reward>;
                if (reward != null && reward.Count > 0)
                {
                    // Rewards from the reply are shown only when the list is non-empty.
                    BoxManager.intance.CreatGetRewardPage(reward);
                }
                // Picks are cleared before the refresh. This way the sale total drops to 0 and no
                // rebuilt cell shows a tip for an item that is gone.
                TalismanManager.Instance.m_talismanDecomposeSelectedIds.Clear();
                CheckSaleReward();
                RefreshShow();
                // Focus returns to the first remaining talisman.
                InitTalismanDetails(0);
            }
        }

        private void RefreshShow()
        {
            // Rebuilds the list from TalismanManager so spent talismans drop out and resets the
            // loop with the new row count. It then asks the bag main page to refresh its own view.
            InitTalismanDataList();
            m_scrollLoop.Reset(MaxRowAmount,true);
            UIBagMainPageLoop m_uiBagMainUI = (UIPageManager.Instance.GetPage("Bag/UIBagMainPageLoop") as UIBagMainPageLoop);
            m_uiBagMainUI.RefreshScreenShow();
        }

        /// <summary>
        /// The list is emptied on close and refilled on the next open.
        /// </summary>
        public override void DoClose()
        {
            base.DoClose();
            // Clears the shared picks so they do not carry into the next opening.
            TalismanManager.Instance.m_talismanDecomposeSelectedIds.Clear();
            m_talismanList.Clear();
            m_talismanList = new List<TalismanData>();
        }

    }
}

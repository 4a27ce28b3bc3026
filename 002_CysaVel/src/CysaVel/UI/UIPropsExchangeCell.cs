/*
 * Runs one row of the props-exchange panel. Init copies the row index and the used and allowed
 * counts from an ExchangeActivityItem, shows the count and button state, then lays out cost icons,
 * an arrow and reward icons in the grid. The exchange button sends the row index through
 * ActivityManager. On success the used count goes up, the buttons update, and the reward page
 * opens with the rewards gathered by LoadCells.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel.PB;
namespace CysaVel.UI
{
    public class UIPropsExchangeCell : MonoBehaviour
    {
        public UILabel          lbNameTitle;
        public UILabel          lbNameContent;
        public UILabel          lbBtnName;
        public UILabel          lbBtnGrayName;
        public UILabel          lbTipDissatisfy;

        public GameObject       objBtn;
        public GameObject       objBtnGray;
        public GameObject       objArrow;
        public UIGrid           grid;

        /// <summary>
        /// Row index sent with each exchange request. It is -1 until Init runs.
        /// </summary>
        private int                 m_index = -1;
        /// <summary>
        /// Filled only with the items received from the exchange, not the cost items, and later
        /// passed to the reward page. Release sets it to null.
        /// </summary>
        private List<Reward>        m_rewardList = new List<Reward>();
        private int                 m_totalTimes = -1;
        private int                 m_useTimes = -1;


        private void InitTexts()
        {
            lbTipDissatisfy.text    = LanguageManager.Instance.GetText("activity", "dissatisfy");
            lbNameTitle.text        = LanguageManager.Instance.GetText("activity", "propsExchangeEachDay");
            lbBtnName.text          = LanguageManager.Instance.GetText("activity", "propsExchangeBtnName");
            lbBtnGrayName.text      = LanguageManager.Instance.GetText("activity", "propsExchangeBtnGrayName");
            // The gray button starts hidden. DynamicUI then chooses which button shows.
            objBtnGray.SetActive(false);
        }

        private void DynamicUI()
        {
            // Example: 2 used of 3 allowed shows (2/3) and keeps the active button. At 3 of 3 the
            // gray button replaces it.
            lbNameContent.text = "(" + m_useTimes + "/" + m_totalTimes + ")";

            bool isNoTimes = (m_useTimes == m_totalTimes) ? true : false;
            objBtnGray.SetActive(isNoTimes);
            objBtn.SetActive(!isNoTimes);
        }     

        /// <summary>
        /// If either list is null, the method returns early, so the grid stays empty and no rewards
        /// are recorded.
        /// </summary>
        private void LoadCells(List<SelectedItem> costItem, List<SelectedItem> getItem)
        {
            if(costItem == null || getItem == null)
            {
                return;
            }
            for (int i = 0; i != costItem.Count; i++)
            {
                SelectedItem selectItem = costItem[i];
                Item item = new Item(selectItem.classId,selectItem.objId,selectItem.number);
                ItemIcon icon = IconFact.CreateItemIcon(item, false);
                UITools.AddChildSafe(icon.gameObject, grid.gameObject);
                icon.transform.localScale = new Vector3(0.7f,0.7f,0.7f);
                icon.SetShowGoodsTip();
            }

            // The arrow object is moved into the grid after the cost icons, so it sits between
            // cost and reward.
            UITools.AddChildSafe(objArrow,grid.gameObject);

            for (int i = 0; i != getItem.Count; i++)
            {
                SelectedItem selectItem = getItem[i];
                m_rewardList.Add(new Reward(selectItem.classId, selectItem.objId, selectItem.number));
                Item item = new Item(selectItem.classId, selectItem.objId, selectItem.number);
                ItemIcon icon = IconFact.CreateItemIcon(item, false);
                UITools.AddChildSafe(icon.gameObject, grid.gameObject);
                icon.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                icon.SetShowGoodsTip();
            }
            grid.enabled = true;
            grid.Reposition();
        }

        private void OnClickExchangeCallBack(int errorCode, object extraObj, object customObj)
        {
            if(errorCode == 0)
            {
                // The count is raised locally instead of being fetched again, and DynamicUI then
                // switches to the gray button when the limit is reached.
                m_useTimes ++;

                DynamicUI();

                BoxManager.intance.CreatGetRewardPage(m_rewardList);
            }
        }

        public void Init(ExchangeActivityItem cellInfo)
        {
            InitTexts();

            m_index = cellInfo.index;
            m_totalTimes = cellInfo.canGetTimes;
            m_useTimes = cellInfo.hasGetTimes;

            DynamicUI();

            LoadCells(cellInfo.costItem,cellInfo.getItem);
        }

        public void Release()
        {
            m_rewardList = null;
        }

        public void OnClickExchange()
        {
            ActivityManager.Instance.BtnPropsExchangeReq(m_index,OnClickExchangeCallBack, null);
        }
    }
}

/*
 * One reward row of the cumulative-login activity. Init sets the fixed texts, copies the index,
 * day count and flags from the item, shows one of three states and adds the reward icons. Clicking
 * claim sends the stored index; a successful reply marks the row received, redraws it and shows
 * the rewards.
 */
using System.Collections.Generic;
using CysaVel.PB;
using UnityEngine;

namespace CysaVel.UI
{
    public class UICumulativeLoginCell : MonoBehaviour
    {
        public UILabel lbNameTitle;
        public UILabel lbNameContent;
        public UILabel lbBtnName;
        public UILabel lbBtnGrayName;
        public UILabel lbTipDissatisfy;
		public UIGrid  grid;
        public GameObject objBtnGetReward;
        public GameObject objBtnGetRewardGray;
        public GameObject objNotSatisfy;
        private bool m_isReceive;
        private bool m_isSatisfy;
        private int m_days;
		private int m_index = -1;
        /// <summary>
        /// Filled by LoadCells and passed to the reward page after a successful claim.
        /// </summary>
        private List<Reward> m_rewardList = new List<Reward>();

        private void InitTexts()
        {
            lbTipDissatisfy.text = LanguageManager.Instance.GetText("activity", "dissatisfy");
            lbNameTitle.text = LanguageManager.Instance.GetText("activity", "cumulativeLogin");
            lbBtnName.text = LanguageManager.Instance.GetText("activity", "receive");
            lbBtnGrayName.text = LanguageManager.Instance.GetText("activity", "hasReceived");

            // DynamicUI decides the final visibility of this tip afterwards.
            objNotSatisfy.SetActive(false);
        }

        /// <summary>
        /// Hides all three widgets, then shows one of them. Satisfied and received shows the gray
        /// button, satisfied alone shows the claim button, and anything else shows the
        /// not-satisfied tip. The day text is the count followed by the localized suffix.
        /// </summary>
        public void DynamicUI()
        {
            lbNameContent.text = m_days + LanguageManager.Instance.GetText("activity", "cumulativeLoginDay");
            objBtnGetReward.SetActive(false);
            objNotSatisfy.SetActive(false);
            objBtnGetRewardGray.SetActive(false);
            if (m_isSatisfy)
            {
                if (m_isReceive)
                {
                    objBtnGetRewardGray.SetActive(true);
                }
                else
                {
                    objBtnGetReward.SetActive(true);
                }
            }
            else
            {
                objNotSatisfy.SetActive(true);
            }
            
        }

        private void LoadCells(List<SelectedItem> getItem)
        {
			// A null list adds no icons and leaves the grid as it is.
			if(getItem == null)
			{
				return;
			}
            for (int i = 0; i != getItem.Count; i++)
            {
                SelectedItem item = getItem[i];
                m_rewardList.Add(new Reward(item.classId,item.objId,item.number) );
                Item icon = new Item(item.classId,item.objId,item.number);
                ItemIcon item0 = IconFact.CreateItemIcon(icon, false);
                UITools.AddChildSafe(item0.gameObject, grid.gameObject);
                item0.SetShowGoodsTip();
            }
            grid.enabled = true;
            grid.Reposition();
        }
        
        public void Init(ActivityItem cellInfo)
		{
			InitTexts();
			// The flags must be stored before DynamicUI reads them.
			m_index = cellInfo.index;
			m_days = cellInfo.condition;
			m_isSatisfy = cellInfo.isSatisfy;
			m_isReceive = cellInfo.isReceive;
			DynamicUI();
			LoadCells(cellInfo.rewardList);
        }

        public void Release()
        {
            m_rewardList = null;
        }
        public void OnClickGetReward()
        {
            // Only m_isReceive is checked here; DynamicUI shows the claim button only in the
            // satisfied, not-received state.
            if (!m_isReceive)
            {
				ActivityManager.Instance.BtnCumulativeLoginReq(m_index, OnClickGetRewardCallBack);
            }
        }

        private void OnClickGetRewardCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                // Marks the row received locally, so DynamicUI switches to the gray button and
                // further clicks do nothing.
                m_isReceive = true;
                DynamicUI();
                BoxManager.intance.CreatGetRewardPage(m_rewardList);            
            }
        }
    }
}

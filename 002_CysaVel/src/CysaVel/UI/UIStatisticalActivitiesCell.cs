/*
 * Runs one reward row of the count activity. Init copies the row's index, description, and
 * satisfied and received flags from an ActivityItem, shows one of three states, then adds reward
 * icons to the grid. Claiming sends the index through ActivityManager. On success the row is
 * marked received and the reward page opens.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel.PB;

namespace CysaVel.UI
{
    public class UIStatisticalActivitiesCell : MonoBehaviour
    {
        public UILabel          lbNameTitle;
        public UILabel          lbNameContent;
        public UILabel          lbBtnName;
        public UILabel          lbBtnGrayName;
        public UILabel          lbNotSatify;
        public UIGrid           grid;
        public GameObject       objBtnGetReward;
        public GameObject       objBtnGetRewardGray;
        public GameObject       objNotSatisfy;

        private bool                m_isReceive;
        private bool                m_isSatisfy;
        private string              m_describle;
        private int                 m_index = -1;
        private List<Reward>        m_rewardList = new List<Reward>();

        private void InitTexts()
        {
            lbNameContent.text      = string.Empty;
            lbBtnName.text          = LanguageManager.Instance.GetText("activity", "receive");
            lbBtnGrayName.text      = LanguageManager.Instance.GetText("activity", "hasReceived");
            lbNotSatify.text        = LanguageManager.Instance.GetText("activity", "dissatisfy");
        }

        /// <summary>
        /// All three state objects are hidden first, then one is shown. Not satisfied shows the
        /// not-satisfied marker. Satisfied and already received shows the gray button. Satisfied
        /// and not received shows the active button.
        /// </summary>
        public void DynamicUI()
        {
            lbNameTitle.text = m_describle;

            objBtnGetReward.SetActive(false);
            objNotSatisfy.SetActive(false);
            objBtnGetRewardGray.SetActive(false);

            if(m_isSatisfy)
            {
                if(m_isReceive)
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

        /// <summary>
        /// A null list returns early, which leaves the grid empty and m_rewardList empty, so the
        /// reward page would get an empty list.
        /// </summary>
        private void LoadCells(List<SelectedItem> getItem)
        {
            if (getItem == null)
            {
                return;
            }
            for (int i = 0; i != getItem.Count; i++)
            {
                SelectedItem selectItem = getItem[i];
                // Each reward is recorded for the reward page and also shown as an icon with a
                // goods tip.
                m_rewardList.Add(new Reward(selectItem.classId,selectItem.objId,selectItem.number));
                Item item = new Item(selectItem.classId,selectItem.objId,selectItem.number);
                ItemIcon icon = IconFact.CreateItemIcon(item, false);
                UITools.AddChildSafe(icon.gameObject, grid.gameObject);
                icon.SetShowGoodsTip();
            }
            grid.enabled = true;
            grid.Reposition();
        }

        private void OnClickGetRewardCallBack(int errorCode, object extraObj, object customObj)
        {
            if(errorCode == 0)
            {
                // Marks the row received locally, then redraws it so the gray button replaces the
                // active one.
                m_isReceive = true;
                DynamicUI();
                BoxManager.intance.CreatGetRewardPage(m_rewardList);
            }
        }

        public void Init(ActivityItem cellInfo)
        {
            InitTexts();

            m_index = cellInfo.index;
            m_describle = cellInfo.describe;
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
            // Once the row is marked received, further clicks send nothing.
            if(!m_isReceive)
            {
                ActivityManager.Instance.BtnStatisticalActivitiesReq(m_index, OnClickGetRewardCallBack, null);
            }
        }
    }

}
